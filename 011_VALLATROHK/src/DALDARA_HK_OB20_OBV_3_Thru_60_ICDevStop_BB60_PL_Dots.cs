/*
 * Builds a chart study from bar prices and volume in one pass of Run, which creates every series
 * in order and returns a fixed package of 39 series. A score from the strict ordering of the
 * close, Tenkan, Kijun and the two back-shifted midpoints decides whether seven stepped stop lines
 * take their below-side or above-side values, and the gaps between neighbouring lines are filled.
 * A volume line is compared with twenty of its own averages. That comparison, a short pivot pair
 * and the Tenkan and Kijun pair feed sixteen bar series, and the DALDARA parameter decides which
 * of them can draw. The local names Total and M1 to M10 are reused, so the stop lines must be
 * built while Total still holds the ordering score, before it becomes the count of volume flags.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study that draws price bands, a cloud from the Tenkan and Kijun lines, and stepped
    /// stop zones whose side comes from a score of how five lines are ordered. It also colours
    /// price bars by the rule chosen with DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_OBV_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These fields receive the values of the parameters added in the constructor, matched by
        /// name. BBN, TENKANPERIOD and KIJUNPERIOD are bar counts. PZ1 and PZ2 are band widths in
        /// standard deviations. CHIKOU_PLT acts as an on/off switch. DALDARA picks the bar-colouring
        /// rule.
        /// </summary>
        public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers the seven inputs. The three numbers after each name read as default, lowest
        /// and highest, as DALDARA's stated range of 0 to 23 shows.
        /// </summary>
        public DALDARA_HK_OB20_OBV_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            // BBN is both the averaging length and the deviation length for the price band,
            // default 60 bars.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            // PZ1 sets the width of HL and LL, default 1. Its range of 0.8 to 3 overlaps PZ2's
            // range of 1.8 to 4, so with PZ1 2.5 and PZ2 2, HL lies outside HL2.
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            // Tenkan and Kijun lengths, defaults 9 and 26. KijunPeriod also sets the back shift of
            // SenkouA and SenkouB, the doubled window of SenkouB and the Chikou offset.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // Chikou_Plt 0, the default, makes Chikou NaN on every bar, and any other value gives
            // it values.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA 0 colours no bars. DALDARA 1 compares the count line with its previous bar. DALDARA 2 to
            // 21 use A1 to A20. DALDARA 22 uses the pivot pair, and DALDARA 23 uses Tenkan and Kijun.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series from top to bottom, and later steps read earlier locals by name.
        /// Moving a block above what it reads, or past a reassignment of Total or M1 to M10,
        /// changes its result.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores DP before any price or volume series is touched below.
            DataProvider = DP;

            // MID is the previous bar's BBN-bar average of typical price, (H+L+C)/3. Example: a
            // bar with H 12, L 10 and C 11 contributes 11, and with BBN 60 the value on bar t
            // averages bars t-60 to t-1.
            FormulaData MID = Var("MID", REF(MA((H + L + C) / 3, BBN), 1));
            MID.SetAttrs("Width3,ColorBlue");
            // The bands take the deviation of the close over BBN bars ending on the current bar,
            // while MID ends one bar earlier. Example: MID 100, deviation 2 and PZ1 1 give HL 102
            // and LL 98.
            FormulaData HL = Var("HL", (MID + PZ1 * STDP(CLOSE, BBN)));
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = Var("LL", (MID - PZ1 * STDP(CLOSE, BBN)));
            LL.SetAttrs("Width2,ColorBlack");
            // The outer pair uses PZ2 in the same way. With the deviation 2 from the example above
            // and PZ2 2, HL2 is 104 and LL2 is 96.
            FormulaData HL2 = Var("HL2", (MID + PZ2 * STDP(CLOSE, BBN)));
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = Var("LL2", (MID - PZ2 * STDP(CLOSE, BBN)));
            LL2.SetAttrs("Width2,ColorBlack");

            // Turns off the value text for the five band lines. The same is done later for the
            // stop lines, the pivot averages and every bar series.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. Example: a highest high of 110 and a lowest low of 100 give 105.
            FormulaData Tenkan = Var("Tenkan", ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2));
            Tenkan.SetAttrs("ColorCyan");
            // Kijun takes the same midpoint over the KIJUNPERIOD window, 26 bars by default
            // against Tenkan's 9.
            FormulaData Kijun = Var("Kijun", ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2));
            Kijun.SetAttrs("ColorMagenta");
            // Chikou uses a negative offset in REF, the opposite direction to the positive offsets
            // used for SenkouA and SenkouB.
            FormulaData Chikou = Var("Chikou", IF((CHIKOU_PLT == 0.0), double.NaN, REF(C, -KIJUNPERIOD)));
            Chikou.SetAttrs("ColorBlack");

            // SenkouA takes (Tenkan+Kijun)/2 from KIJUNPERIOD bars back. With the default 26, bar
            // t shows the midpoint computed on bar t-26.
            FormulaData SenkouA = Var("SenkouA", REF(((Tenkan + Kijun) / 2), KIJUNPERIOD));
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the range midpoint over 2*KIJUNPERIOD bars, 52 by default, with the
            // same KIJUNPERIOD back shift as SenkouA.
            FormulaData SenkouB = Var("SenkouB", REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD));
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar and serve as
            // the bounds for DALDARA 23. When Tenkan equals Kijun, the gold zone of that rule is
            // empty.
            FormulaData MnTK = Var("MnTK", MIN(Tenkan, Kijun));
            FormulaData MxTK = Var("MxTK", MAX(Tenkan, Kijun));
            Var("BLTK", (Tenkan >= Kijun));
            Var("BRTK", (Tenkan < Kijun));

            // SMA1 to SMA5 are the five lines whose order is scored: the close, Tenkan, Kijun,
            // SenkouA and SenkouB. Var sets Name on whatever object it is given, so SMA1 names the
            // object that CLOSE returns.
            FormulaData SMA1 = Var("SMA1", CLOSE);
            FormulaData SMA2 = Var("SMA2", Tenkan.Clone());
            FormulaData SMA3 = Var("SMA3", Kijun.Clone());
            FormulaData SMA4 = Var("SMA4", SenkouA.Clone());
            FormulaData SMA5 = Var("SMA5", SenkouB.Clone());

            // Each test below returns its weight only when all five lines stand in one full strict
            // order, so a tie between any two lines makes every test false and the score 0. P10
            // needs close > Tenkan > Kijun > SenkouA > SenkouB. Example: 105, 104, 103, 102, 101
            // gives 10.
            FormulaData P10 = Var("P10", IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0));
            // Con9A is the P10 order with the last two lines swapped. Example: close 105, Tenkan
            // 104, Kijun 103, SenkouA 101 and SenkouB 102 meet Con9A, giving 9.
            FormulaData Con9A = Var("Con9A", IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0));
            FormulaData Con9B = Var("Con9B", IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0));
            FormulaData Con9C = Var("Con9C", IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0));
            FormulaData Con9D = Var("Con9D", IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0));
            // Each group adds its tests, and every test returns either its weight or 0. On a bar
            // where one of a group's orders holds, the group equals that weight.
            FormulaData P9 = Var("P9", Con9A + Con9B + Con9C + Con9D);
            FormulaData Con8A = Var("Con8A", IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0));
            FormulaData Con8B = Var("Con8B", IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0));
            FormulaData Con8C = Var("Con8C", IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0));
            FormulaData P8 = Var("P8", Con8A + Con8B + Con8C);
            FormulaData Con7A = Var("Con7A", IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0));
            FormulaData Con7B = Var("Con7B", IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0));
            FormulaData Con7C = Var("Con7C", IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0));
            FormulaData Con7D = Var("Con7D", IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0));
            FormulaData Con7E = Var("Con7E", IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0));
            FormulaData Con7F = Var("Con7F", IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0));
            FormulaData P7 = Var("P7", Con7A + Con7B + Con7C + Con7D + Con7E + Con7F);
            FormulaData Con6A = Var("Con6A", IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0));
            FormulaData Con6B = Var("Con6B", IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0));
            FormulaData Con6C = Var("Con6C", IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0));
            FormulaData Con6D = Var("Con6D", IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0));
            FormulaData Con6E = Var("Con6E", IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0));
            FormulaData Con6F = Var("Con6F", IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0));
            FormulaData Con6G = Var("Con6G", IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0));
            FormulaData P6 = Var("P6", Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G);
            FormulaData Con5A = Var("Con5A", IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0));
            FormulaData Con5B = Var("Con5B", IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0));
            FormulaData Con5C = Var("Con5C", IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0));
            FormulaData Con5D = Var("Con5D", IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0));
            FormulaData Con5E = Var("Con5E", IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0));
            FormulaData Con5F = Var("Con5F", IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0));
            FormulaData P5 = Var("P5", Con5A + Con5B + Con5C + Con5D + Con5E + Con5F);
            FormulaData Con4A = Var("Con4A", IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0));
            FormulaData Con4B = Var("Con4B", IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0));
            FormulaData Con4C = Var("Con4C", IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0));
            FormulaData Con4D = Var("Con4D", IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0));
            FormulaData P4 = Var("P4", Con4A + Con4B + Con4C + Con4D);
            FormulaData Con3A = Var("Con3A", IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0));
            FormulaData Con3B = Var("Con3B", IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0));
            FormulaData Con3C = Var("Con3C", IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0));
            FormulaData Con3D = Var("Con3D", IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0));
            FormulaData Con3E = Var("Con3E", IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0));
            FormulaData Con3F = Var("Con3F", IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0));
            FormulaData Con3G = Var("Con3G", IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0));
            FormulaData Con3H = Var("Con3H", IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0));
            FormulaData Con3I = Var("Con3I", IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0));
            FormulaData Con3J = Var("Con3J", IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0));
            FormulaData P3 = Var("P3", Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J);
            FormulaData Con2A = Var("Con2A", IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0));
            FormulaData Con2B = Var("Con2B", IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0));
            FormulaData Con2C = Var("Con2C", IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0));
            FormulaData Con2D = Var("Con2D", IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0));
            FormulaData Con2E = Var("Con2E", IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0));
            FormulaData Con2F = Var("Con2F", IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0));
            FormulaData P2 = Var("P2", Con2A + Con2B + Con2C + Con2D + Con2E + Con2F);
            FormulaData Con1A = Var("Con1A", IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0));
            FormulaData Con1B = Var("Con1B", IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0));
            FormulaData Con1C = Var("Con1C", IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0));
            FormulaData Con1D = Var("Con1D", IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0));
            FormulaData Con1E = Var("Con1E", IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0));
            FormulaData Con1F = Var("Con1F", IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0));
            FormulaData Con1G = Var("Con1G", IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0));
            FormulaData Con1H = Var("Con1H", IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0));
            FormulaData Con1I = Var("Con1I", IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0));
            FormulaData Con1J = Var("Con1J", IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0));
            FormulaData P1 = Var("P1", Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J);
            // The M groups repeat the scheme with negative weights for further orders, from -1
            // here down to -10 below.
            FormulaData ConM1A = Var("ConM1A", IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0));
            FormulaData ConM1B = Var("ConM1B", IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0));
            FormulaData ConM1C = Var("ConM1C", IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0));
            FormulaData ConM1D = Var("ConM1D", IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0));
            FormulaData ConM1E = Var("ConM1E", IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0));
            FormulaData ConM1F = Var("ConM1F", IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0));
            FormulaData ConM1G = Var("ConM1G", IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0));
            FormulaData ConM1H = Var("ConM1H", IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0));
            FormulaData ConM1I = Var("ConM1I", IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0));
            FormulaData ConM1J = Var("ConM1J", IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0));
            FormulaData M1 = Var("M1", ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J);
            FormulaData ConM2A = Var("ConM2A", IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0));
            FormulaData ConM2B = Var("ConM2B", IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0));
            FormulaData ConM2C = Var("ConM2C", IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0));
            FormulaData ConM2D = Var("ConM2D", IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0));
            FormulaData ConM2E = Var("ConM2E", IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0));
            FormulaData ConM2F = Var("ConM2F", IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0));
            FormulaData M2 = Var("M2", ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F);
            FormulaData ConM3A = Var("ConM3A", IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0));
            FormulaData ConM3B = Var("ConM3B", IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0));
            FormulaData ConM3C = Var("ConM3C", IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0));
            FormulaData ConM3D = Var("ConM3D", IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0));
            FormulaData ConM3E = Var("ConM3E", IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0));
            FormulaData ConM3F = Var("ConM3F", IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0));
            FormulaData ConM3G = Var("ConM3G", IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0));
            FormulaData ConM3H = Var("ConM3H", IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0));
            FormulaData ConM3I = Var("ConM3I", IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0));
            FormulaData ConM3J = Var("ConM3J", IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0));
            FormulaData M3 = Var("M3", ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J);
            FormulaData ConM4A = Var("ConM4A", IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0));
            FormulaData ConM4B = Var("ConM4B", IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0));
            FormulaData ConM4C = Var("ConM4C", IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0));
            FormulaData ConM4D = Var("ConM4D", IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0));
            FormulaData M4 = Var("M4", ConM4A + ConM4B + ConM4C + ConM4D);
            FormulaData ConM5A = Var("ConM5A", IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0));
            FormulaData ConM5B = Var("ConM5B", IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0));
            FormulaData ConM5C = Var("ConM5C", IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0));
            FormulaData ConM5D = Var("ConM5D", IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0));
            FormulaData ConM5E = Var("ConM5E", IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0));
            FormulaData ConM5F = Var("ConM5F", IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0));
            FormulaData M5 = Var("M5", ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F);
            FormulaData ConM6A = Var("ConM6A", IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0));
            FormulaData ConM6B = Var("ConM6B", IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0));
            FormulaData ConM6C = Var("ConM6C", IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0));
            FormulaData ConM6D = Var("ConM6D", IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0));
            FormulaData ConM6E = Var("ConM6E", IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0));
            FormulaData ConM6F = Var("ConM6F", IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0));
            FormulaData ConM6G = Var("ConM6G", IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0));
            FormulaData M6 = Var("M6", ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G);
            FormulaData ConM7A = Var("ConM7A", IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0));
            FormulaData ConM7B = Var("ConM7B", IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0));
            FormulaData ConM7C = Var("ConM7C", IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0));
            FormulaData ConM7D = Var("ConM7D", IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0));
            FormulaData ConM7E = Var("ConM7E", IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0));
            FormulaData ConM7F = Var("ConM7F", IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0));
            FormulaData M7 = Var("M7", ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F);
            FormulaData ConM8A = Var("ConM8A", IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0));
            FormulaData ConM8B = Var("ConM8B", IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0));
            FormulaData ConM8C = Var("ConM8C", IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0));
            FormulaData M8 = Var("M8", ConM8A + ConM8B + ConM8C);
            FormulaData ConM9A = Var("ConM9A", IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0));
            FormulaData ConM9B = Var("ConM9B", IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0));
            FormulaData ConM9C = Var("ConM9C", IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0));
            FormulaData ConM9D = Var("ConM9D", IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0));
            FormulaData M9 = Var("M9", ConM9A + ConM9B + ConM9C + ConM9D);
            // M10 is the exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close.
            // Example: close 101, Tenkan 102, Kijun 103, SenkouA 104 and SenkouB 105 give -10.
            FormulaData M10 = Var("M10", IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0));
            // Total sums every group. On a bar where one listed order holds and all the others
            // fail, Total equals that order's weight. This is the value the stop lines below read.
            FormulaData Total = Var("Total", P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1);
            Total.SetAttrs("Width2,ColorBlack");
            // RT is the ordering score as it stood one bar back.
            FormulaData RT = Var("RT", REF(Total, 1));
            RT.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range, the higher high of this bar and the
            // last minus the lower low of the two. Example: highs 52 and 51 with lows 49 and 50
            // give a two-bar range of 3.
            FormulaData AVTR = Var("AVTR", MA(HHV(H, 2) - LLV(L, 2), 20));
            // SD is the deviation of that same two-bar range over 20 bars. It sets the step
            // between neighbouring stop levels on each bar.
            FormulaData SD = Var("SD", STD(HHV(H, 2) - LLV(L, 2), 20));
            // Each BLV line is the highest value over 20 bars of the high minus AVTR, shifted in
            // SD steps from -3 for BLV7 up to +3 for BLV1. Example: high 50, AVTR 2 and SD 0.5
            // give 46.5 for BLV7, 48 for BLV4 and 49.5 for BLV1 on that bar, before the 20-bar
            // highest is taken.
            FormulaData BLV7 = Var("BLV7", HHV(H - AVTR - 3 * SD, 20));
            // Each BrV line mirrors this as the lowest over 20 bars of the low plus AVTR, from +3
            // SD for BrV7 down to -3 SD for BrV1. Example: low 45, AVTR 2 and SD 0.5 give 48.5 for
            // BrV7, 47 for BrV4 and 45.5 for BrV1, before the 20-bar lowest is taken.
            FormulaData BrV7 = Var("BrV7", LLV(L + AVTR + 3 * SD, 20));
            FormulaData BLV6 = Var("BLV6", HHV(H - AVTR - 2 * SD, 20));
            FormulaData BrV6 = Var("BrV6", LLV(L + AVTR + 2 * SD, 20));
            FormulaData BLV5 = Var("BLV5", HHV(H - AVTR - SD, 20));
            FormulaData BrV5 = Var("BrV5", LLV(L + AVTR + SD, 20));
            // BLV4 and BrV4 carry no SD term and sit exactly AVTR from the high or low, the middle
            // of the seven steps.
            FormulaData BLV4 = Var("BLV4", HHV(H - AVTR, 20));
            FormulaData BrV4 = Var("BrV4", LLV(L + AVTR, 20));
            FormulaData BLV3 = Var("BLV3", HHV(H - AVTR + SD, 20));
            FormulaData BrV3 = Var("BrV3", LLV(L + AVTR - SD, 20));
            FormulaData BLV2 = Var("BLV2", HHV(H - AVTR + 2 * SD, 20));
            FormulaData BrV2 = Var("BrV2", LLV(L + AVTR - 2 * SD, 20));
            FormulaData BLV1 = Var("BLV1", HHV(H - AVTR + 3 * SD, 20));
            FormulaData BrV1 = Var("BrV1", LLV(L + AVTR - 3 * SD, 20));

            // Reads the ordering score, which Total still holds here. A score of 0 or above picks
            // the BLV line and a score below 0 picks the BrV line. A tie among the five lines
            // scores 0 and so takes the BLV side. All seven levels use the same switch, so they
            // change side on the same bar.
            FormulaData Val7 = Var("Val7", IF((Total >= 0), BLV7, BrV7));
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = Var("Val6", IF((Total >= 0), BLV6, BrV6));
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = Var("Val5", IF((Total >= 0), BLV5, BrV5));
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = Var("Val4", IF((Total >= 0), BLV4, BrV4));
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = Var("Val3", IF((Total >= 0), BLV3, BrV3));
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = Var("Val2", IF((Total >= 0), BLV2, BrV2));
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = Var("Val1", IF((Total >= 0), BLV1, BrV1));
            Val1.SetAttrs("ColorGold");
            // FILLRGN with a condition of 1 fills on every bar between two neighbouring stop
            // lines. The six fills cover each gap from Val1 through Val7, each with its own brush.
            FormulaData Val8 = FILLRGN(1, Val1, Val2);
            Val8.SetAttrs("Brush#45FFD700");
            FormulaData Val9 = FILLRGN(1, Val2, Val3);
            Val9.SetAttrs("Brush#55ADFF2F");
            FormulaData Val10 = FILLRGN(1, Val3, Val4);
            Val10.SetAttrs("Brush#35008000");
            FormulaData Val11 = FILLRGN(1, Val4, Val5);
            Val11.SetAttrs("Brush#30FF0000");
            FormulaData Val12 = FILLRGN(1, Val5, Val6);
            Val12.SetAttrs("Brush#2000FFFF");
            FormulaData Val13 = FILLRGN(1, Val6, Val7);
            Val13.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // DD is the previous bar's 3-bar average of typical price, and DD1 is DD one bar
            // further back. On bar t, DD covers bars t-3 to t-1 and DD1 covers bars t-4 to t-2.
            FormulaData DD = Var("DD", REF(MA((H + L + C) / 3, 3), 1));
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = Var("DD1", REF(DD, 1));
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same one-bar lag with a 15-bar average.
            FormulaData WD = Var("WD", REF(MA((H + L + C) / 3, 15), 1));
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of the pivot pair, used by DALDARA 22.
            FormulaData PLmx = Var("PLmx", MAX(DD, DD1));
            // PLmn can never exceed PLmx, so the red, gold and blue tests of DALDARA 22 never
            // overlap.
            FormulaData PLmn = Var("PLmn", MIN(DD, DD1));

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // DF1 fills between DD and DD1 on bars where DD is above DD1, and DF2 on bars where it
            // is below. Bars where the two are equal get neither fill.
            FormulaData DF1 = FILLRGN((DD > DD1), DD, DD1);
            DF1.SetAttrs("Brush#5000FF00");
            FormulaData DF2 = FILLRGN((DD < DD1), DD, DD1);
            DF2.SetAttrs("Brush#80008000");

            // OBV passes SUM, with a period of 0, a value that is the volume on a close above the
            // previous close, minus the volume on a close below it, and 0 on an unchanged close.
            FormulaData OBV = Var("OBV", SUM(IF((CLOSE > REF(CLOSE, 1)), VOL, IF((CLOSE < REF(CLOSE, 1)), -VOL, 0)), 0));
            OBV.SetAttrs("Width2");

            // M1 to M10 are reused here for averages of OBV. The score groups they held were
            // already summed into Total, so Total is not changed. Periods step by 3, so Mk
            // averages 3*k bars: M1 uses 3 bars and M10 uses 30.
            M1 = Var("M1", MA(OBV, 3));
            M2 = Var("M2", MA(OBV, 6));
            M3 = Var("M3", MA(OBV, 9));
            M4 = Var("M4", MA(OBV, 12));
            M5 = Var("M5", MA(OBV, 15));
            M6 = Var("M6", MA(OBV, 18));
            M7 = Var("M7", MA(OBV, 21));
            M8 = Var("M8", MA(OBV, 24));
            M9 = Var("M9", MA(OBV, 27));
            M10 = Var("M10", MA(OBV, 30));
            // M11 to M20 continue the same steps, from 33 bars up to 60.
            FormulaData M11 = Var("M11", MA(OBV, 33));
            FormulaData M12 = Var("M12", MA(OBV, 36));
            FormulaData M13 = Var("M13", MA(OBV, 39));
            FormulaData M14 = Var("M14", MA(OBV, 42));
            FormulaData M15 = Var("M15", MA(OBV, 45));
            FormulaData M16 = Var("M16", MA(OBV, 48));
            FormulaData M17 = Var("M17", MA(OBV, 51));
            FormulaData M18 = Var("M18", MA(OBV, 54));
            FormulaData M19 = Var("M19", MA(OBV, 57));
            FormulaData M20 = Var("M20", MA(OBV, 60));

            // Each A flag is 1 when OBV is at or above its average and 0 when below, so every flag
            // holds only 0 or 1. Example: OBV 5000 against an M4 of 4800 sets A4 to 1.
            FormulaData A1 = Var("A1", IF((OBV >= M1), 1, 0));
            FormulaData A2 = Var("A2", IF((OBV >= M2), 1, 0));
            FormulaData A3 = Var("A3", IF((OBV >= M3), 1, 0));
            FormulaData A4 = Var("A4", IF((OBV >= M4), 1, 0));
            FormulaData A5 = Var("A5", IF((OBV >= M5), 1, 0));
            FormulaData A6 = Var("A6", IF((OBV >= M6), 1, 0));
            FormulaData A7 = Var("A7", IF((OBV >= M7), 1, 0));
            FormulaData A8 = Var("A8", IF((OBV >= M8), 1, 0));
            FormulaData A9 = Var("A9", IF((OBV >= M9), 1, 0));
            FormulaData A10 = Var("A10", IF((OBV >= M10), 1, 0));
            FormulaData A11 = Var("A11", IF((OBV >= M11), 1, 0));
            FormulaData A12 = Var("A12", IF((OBV >= M12), 1, 0));
            FormulaData A13 = Var("A13", IF((OBV >= M13), 1, 0));
            FormulaData A14 = Var("A14", IF((OBV >= M14), 1, 0));
            FormulaData A15 = Var("A15", IF((OBV >= M15), 1, 0));
            FormulaData A16 = Var("A16", IF((OBV >= M16), 1, 0));
            FormulaData A17 = Var("A17", IF((OBV >= M17), 1, 0));
            FormulaData A18 = Var("A18", IF((OBV >= M18), 1, 0));
            FormulaData A19 = Var("A19", IF((OBV >= M19), 1, 0));
            FormulaData A20 = Var("A20", IF((OBV >= M20), 1, 0));
            // Total is reassigned to the count of flags, from 0 to 20. From here on, including DALDARA
            // 1, Total means this count and not the ordering score.
            Total = Var("Total", A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
            // With the flags above, a count of 20 means OBV is at or above all twenty averages,
            // and 0 means it is below every one.
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is the 5-bar average of the flag count.
            FormulaData TotalA = Var("TotalA", MA(Total, 5));
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split each bar by its close against the previous close. An
            // unchanged close counts as up, so at most one of the two is true on any bar.
            FormulaData Closeup = Var("Closeup", CLOSE >= REF(CLOSE, 1));
            FormulaData CloseDn = Var("CloseDn", CLOSE < REF(CLOSE, 1));
            // Hollow dark-red bars on an up close when the chosen test is bearish. For DALDARA 2 to 21
            // the flag used is A(DALDARA-1), whose average length is 3*(DALDARA-1). Example: DALDARA 5 uses
            // A4, the 12-bar average. Any other DALDARA gives NaN, so the bar is not drawn by this
            // series.
            FormulaData AA1 = Var("AA1", IF((DALDARA == 1.0) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2.0) & A1 == 0.0 & Closeup, STOCK, IF((DALDARA == 3.0) & A2 == 0.0 & Closeup, STOCK, IF((DALDARA == 4.0) & A3 == 0.0 & Closeup, STOCK, IF((DALDARA == 5.0) & A4 == 0.0 & Closeup, STOCK, IF((DALDARA == 6.0) & A5 == 0.0 & Closeup, STOCK, IF((DALDARA == 7.0) & A6 == 0.0 & Closeup, STOCK, IF((DALDARA == 8.0) & A7 == 0.0 & Closeup, STOCK, IF((DALDARA == 9.0) & A8 == 0.0 & Closeup, STOCK, IF((DALDARA == 10.0) & A9 == 0.0 & Closeup, STOCK, IF((DALDARA == 11.0) & A10 == 0.0 & Closeup, STOCK, IF((DALDARA == 12.0) & A11 == 0.0 & Closeup, STOCK, IF((DALDARA == 13.0) & A12 == 0.0 & Closeup, STOCK, IF((DALDARA == 14.0) & A13 == 0.0 & Closeup, STOCK, IF((DALDARA == 15.0) & A14 == 0.0 & Closeup, STOCK, IF((DALDARA == 16.0) & A15 == 0.0 & Closeup, STOCK, IF((DALDARA == 17.0) & A16 == 0.0 & Closeup, STOCK, IF((DALDARA == 18.0) & A17 == 0.0 & Closeup, STOCK, IF((DALDARA == 19.0) & A18 == 0.0 & Closeup, STOCK, IF((DALDARA == 20.0) & A19 == 0.0 & Closeup, STOCK, IF((DALDARA == 21.0) & A20 == 0.0 & Closeup, STOCK, double.NaN))))))))))))))))))))));
            // AA1 to AA4 share one DALDARA selector. For any choice from 1 to 21 their tests are
            // complementary, because the A flags are only 0 or 1 and the count either falls or
            // does not. With Closeup and CloseDn, at most one of the four draws a given bar. A
            // non-integer DALDARA such as 2.5 matches no branch in any of the sixteen series.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 draws a filled dark-red bar on a down close when the chosen test is bearish: for
            // DALDARA 1 a count below the previous bar's, for 2 to 21 a flag of 0. Example:
            // DALDARA 1 with counts 14 then 12 on a down close lands here.
            FormulaData AA2 = Var("AA2", IF((DALDARA == 1.0) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2.0) & A1 == 0.0 & CloseDn, STOCK, IF((DALDARA == 3.0) & A2 == 0.0 & CloseDn, STOCK, IF((DALDARA == 4.0) & A3 == 0.0 & CloseDn, STOCK, IF((DALDARA == 5.0) & A4 == 0.0 & CloseDn, STOCK, IF((DALDARA == 6.0) & A5 == 0.0 & CloseDn, STOCK, IF((DALDARA == 7.0) & A6 == 0.0 & CloseDn, STOCK, IF((DALDARA == 8.0) & A7 == 0.0 & CloseDn, STOCK, IF((DALDARA == 9.0) & A8 == 0.0 & CloseDn, STOCK, IF((DALDARA == 10.0) & A9 == 0.0 & CloseDn, STOCK, IF((DALDARA == 11.0) & A10 == 0.0 & CloseDn, STOCK, IF((DALDARA == 12.0) & A11 == 0.0 & CloseDn, STOCK, IF((DALDARA == 13.0) & A12 == 0.0 & CloseDn, STOCK, IF((DALDARA == 14.0) & A13 == 0.0 & CloseDn, STOCK, IF((DALDARA == 15.0) & A14 == 0.0 & CloseDn, STOCK, IF((DALDARA == 16.0) & A15 == 0.0 & CloseDn, STOCK, IF((DALDARA == 17.0) & A16 == 0.0 & CloseDn, STOCK, IF((DALDARA == 18.0) & A17 == 0.0 & CloseDn, STOCK, IF((DALDARA == 19.0) & A18 == 0.0 & CloseDn, STOCK, IF((DALDARA == 20.0) & A19 == 0.0 & CloseDn, STOCK, IF((DALDARA == 21.0) & A20 == 0.0 & CloseDn, STOCK, double.NaN))))))))))))))))))))));
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 is the bullish counterpart of AA1, a hollow blue bar on an up close. Example:
            // DALDARA 21 checks A20, the 60-bar average, so OBV at or above it on an up close
            // lands here.
            FormulaData AA3 = Var("AA3", IF((DALDARA == 1.0) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2.0) & A1 == 1.0 & Closeup, STOCK, IF((DALDARA == 3.0) & A2 == 1.0 & Closeup, STOCK, IF((DALDARA == 4.0) & A3 == 1.0 & Closeup, STOCK, IF((DALDARA == 5.0) & A4 == 1.0 & Closeup, STOCK, IF((DALDARA == 6.0) & A5 == 1.0 & Closeup, STOCK, IF((DALDARA == 7.0) & A6 == 1.0 & Closeup, STOCK, IF((DALDARA == 8.0) & A7 == 1.0 & Closeup, STOCK, IF((DALDARA == 9.0) & A8 == 1.0 & Closeup, STOCK, IF((DALDARA == 10.0) & A9 == 1.0 & Closeup, STOCK, IF((DALDARA == 11.0) & A10 == 1.0 & Closeup, STOCK, IF((DALDARA == 12.0) & A11 == 1.0 & Closeup, STOCK, IF((DALDARA == 13.0) & A12 == 1.0 & Closeup, STOCK, IF((DALDARA == 14.0) & A13 == 1.0 & Closeup, STOCK, IF((DALDARA == 15.0) & A14 == 1.0 & Closeup, STOCK, IF((DALDARA == 16.0) & A15 == 1.0 & Closeup, STOCK, IF((DALDARA == 17.0) & A16 == 1.0 & Closeup, STOCK, IF((DALDARA == 18.0) & A17 == 1.0 & Closeup, STOCK, IF((DALDARA == 19.0) & A18 == 1.0 & Closeup, STOCK, IF((DALDARA == 20.0) & A19 == 1.0 & Closeup, STOCK, IF((DALDARA == 21.0) & A20 == 1.0 & Closeup, STOCK, double.NaN))))))))))))))))))))));
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 draws a filled blue bar on a down close under the same bullish test. For DALDARA
            // 1, a count unchanged from the previous bar still counts as blue.
            FormulaData AA4 = Var("AA4", IF((DALDARA == 1.0) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2.0) & A1 == 1.0 & CloseDn, STOCK, IF((DALDARA == 3.0) & A2 == 1.0 & CloseDn, STOCK, IF((DALDARA == 4.0) & A3 == 1.0 & CloseDn, STOCK, IF((DALDARA == 5.0) & A4 == 1.0 & CloseDn, STOCK, IF((DALDARA == 6.0) & A5 == 1.0 & CloseDn, STOCK, IF((DALDARA == 7.0) & A6 == 1.0 & CloseDn, STOCK, IF((DALDARA == 8.0) & A7 == 1.0 & CloseDn, STOCK, IF((DALDARA == 9.0) & A8 == 1.0 & CloseDn, STOCK, IF((DALDARA == 10.0) & A9 == 1.0 & CloseDn, STOCK, IF((DALDARA == 11.0) & A10 == 1.0 & CloseDn, STOCK, IF((DALDARA == 12.0) & A11 == 1.0 & CloseDn, STOCK, IF((DALDARA == 13.0) & A12 == 1.0 & CloseDn, STOCK, IF((DALDARA == 14.0) & A13 == 1.0 & CloseDn, STOCK, IF((DALDARA == 15.0) & A14 == 1.0 & CloseDn, STOCK, IF((DALDARA == 16.0) & A15 == 1.0 & CloseDn, STOCK, IF((DALDARA == 17.0) & A16 == 1.0 & CloseDn, STOCK, IF((DALDARA == 18.0) & A17 == 1.0 & CloseDn, STOCK, IF((DALDARA == 19.0) & A18 == 1.0 & CloseDn, STOCK, IF((DALDARA == 20.0) & A19 == 1.0 & CloseDn, STOCK, IF((DALDARA == 21.0) & A20 == 1.0 & CloseDn, STOCK, double.NaN))))))))))))))))))))));
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours red below the lower pivot line, blue at or above the upper one, and
            // gold between them (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = Var("AA5", IF((DALDARA == 22.0) & CLOSE < PLmn & Closeup, STOCK, double.NaN));
            // Each pivot-zone series pairs a hollow brush for up closes with a filled brush for
            // down closes, and the outline colour marks the zone. Example: DD 10.2 and DD1 10.0
            // give PLmn 10.0 and PLmx 10.2. A down close at 9.9 lands in AA6, an up close at 10.1
            // in AA9, and a close at 10.2 in AA7 or AA8.
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = Var("AA6", IF((DALDARA == 22.0) & CLOSE < PLmn & CloseDn, STOCK, double.NaN));
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = Var("AA7", IF((DALDARA == 22.0) & CLOSE >= PLmx & Closeup, STOCK, double.NaN));
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = Var("AA8", IF((DALDARA == 22.0) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN));
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold test is the half-open range from PLmn up to but not including PLmx. With
            // the red and blue tests, this places any close that compares against the pivot pair
            // in exactly one zone.
            FormulaData AA9 = Var("AA9", IF((DALDARA == 22.0) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN));
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = Var("AA10", IF((DALDARA == 22.0) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN));
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 follows the same three-zone scheme, with the lower and upper of Tenkan and
            // Kijun as the bounds.
            FormulaData AA11 = Var("AA11", IF((DALDARA == 23.0) & CLOSE < MnTK & Closeup, STOCK, double.NaN));
            // DALDARA 23 reuses the pivot-zone colours. Example: Tenkan 104 and Kijun 101 give
            // MnTK 101 and MxTK 104. An up close at 100 is hollow red in AA11, and a down close at
            // 102 is filled gold in AA16.
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = Var("AA12", IF((DALDARA == 23.0) & CLOSE < MnTK & CloseDn, STOCK, double.NaN));
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly on MxTK counts as blue, because the blue test is at or above MxTK
            // and the gold test stops below it.
            FormulaData AA13 = Var("AA13", IF((DALDARA == 23.0) & CLOSE >= MxTK & Closeup, STOCK, double.NaN));
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = Var("AA14", IF((DALDARA == 23.0) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN));
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = Var("AA15", IF((DALDARA == 23.0) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN));
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = Var("AA16", IF((DALDARA == 23.0) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN));
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Turns off the value text for all sixteen bar series.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);

            // The package holds the band lines, the seven stop lines with their six fills, the
            // three pivot averages with their two fills, and all sixteen bar series. Every AA
            // series is listed whatever DALDARA is. A series whose branch never matches is NaN on
            // every bar.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Val8, Val9, Val10, Val11, Val12, Val13, DD, DD1, WD, DF1, DF2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// LongName returns the fixed label Clouds.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";

        // Names a series and returns it
        private static FormulaData Var(string name, FormulaData value)
        {
            // Sets Name on the object passed in and returns that same object, not a copy. Naming
            // one object a second time replaces its earlier name.
            value.Name = name;
            return value;
        }
    }
}

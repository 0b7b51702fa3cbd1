/*
 * Builds one chart overlay from the bars and seven parameters, and all of it happens inside Run,
 * which returns the finished series as one package. A shifted typical-price average sets a middle
 * line with two pairs of deviation bands around it. Close, Tenkan, Kijun and the two shifted spans
 * are ranked against each other into an ordering score. The sign of that score decides whether a
 * seven-line ladder of 20-bar levels hangs from recent highs or from recent lows, and the gaps
 * between its lines are filled. Separately, a short typical-price pair is filled by direction, and
 * DALDARA picks one of several rules that repaint the price bars. Total is assigned twice, so the
 * order of statements in Run decides which meaning each later series reads.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// A chart formula that draws typical-price bands and a stepped cloud placed by an ordering
    /// score. It recolours the price bars by the mode chosen in DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Qstick_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Period for the typical-price average and the close deviation behind MID and its four
        /// bands. It defaults to 60 bars, within the registered range of 10 to 100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner pair HL/LL. Nothing ties it below PZ2: with PZ1 = 3
        /// and PZ2 = 2, both inside their registered ranges, the inner pair lies outside the outer
        /// pair.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer pair HL2/LL2, registered from 1.8 to 4 with a default
        /// of 2.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Look-back for Tenkan, the midpoint of the highest high and the lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for Kijun, and also the shift applied to both spans and to the Chikou offset.
        /// The wider span uses twice this many bars, which is 52 at the default of 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only compared with 0 in Run. A value of 0 makes Chikou NaN on every bar, and any other
        /// value selects the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode for bar colouring, read by every AA test in Run through exact equality. Only the
        /// whole values 1 to 23 select a mode, so a value such as 2.5 matches no branch and no bar
        /// is recoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Only registers the seven inputs with their defaults and ranges. No series is computed
        /// here; everything is built in Run.
        /// </summary>
        public DALDARA_HK_OB20_Qstick_3_Thru_60_ICDevStop_BB60_PL_Dots()
            : base()
        {
        
            // Each call gives the name, the default, then the lower and upper bound. Here that is
            // a default of 60 bars within 10 to 100.
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("Pz1", "1", ".8", "3", "");
            this.AddParam("Pz2", "2", "1.8", "4", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            // With a range of only 0 to 1, this acts as an on/off switch that Run tests against 0.
            this.AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the bar colouring. 1 follows the change in the Qstick count, 2..21
            // follow A1..A20 in order, 22 uses the pivot pair DD/DD1, and 23 uses Tenkan/Kijun.
            // Any other value, including 0, leaves every AA series NaN, so no bars are recoloured.
            this.AddParam("DALDARA", "2", "0", "23", "");
        
        }

        /// <summary>
        /// Builds every series in a single pass, each from series defined above it. Moving a
        /// statement across the reassignment of Total changes which score it reads: the ordering
        /// score before that point, the A1..A20 count after it. Only the series listed in the final
        /// FormulaPackage are returned; the rest are intermediates.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the bar source first. Every price series used below, such as H, L, C, O and
            // STOCK, is read after this point.
            this.DataProvider = DP;

            // Typical price (H + L + C) / 3 is averaged over BBN bars, and REF 1 then takes the
            // previous bar's value. So MID on a bar does not include that bar's own prices.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The band offset is PZ1 times the population standard deviation of the close over BBN
            // bars, taken on the current bar while MID is one bar old. Example: MID 100, deviation
            // 2 and PZ1 1 give HL 102 and LL 98.
            FormulaData HL = MID + PZ1 * (STDP(CLOSE, BBN));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            // Uses the same offset as HL but subtracts it, so LL sits exactly as far below MID as
            // HL sits above it.
            FormulaData LL = MID - PZ1 * (STDP(CLOSE, BBN));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // Same construction with PZ2. With MID 100, deviation 2 and PZ2 2 it gives HL2 104,
            // and LL2 below gives 96.
            FormulaData HL2 = MID + PZ2 * (STDP(CLOSE, BBN));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - PZ2 * (STDP(CLOSE, BBN));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Applied to all five band series, setting their text visibility off while the series
            // stay in the returned package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Highest high plus lowest low over TENKANPERIOD bars, halved. Example: a 9-bar high
            // of 110 and low of 100 give Tenkan 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Same midpoint, taken over KIJUNPERIOD bars, 26 at the default.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A CHIKOU_PLT of 0 gives NaN for every bar. Otherwise REF takes the close with the
            // negative offset -KIJUNPERIOD, the opposite direction from the positive shifts used
            // for MID, DD and the spans.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, (FormulaData)double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Midpoint of the 2 * KIJUNPERIOD range (52 bars at the default), shifted by the same
            // KIJUNPERIOD as SenkouA so both spans carry the same delay.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, (KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK set the edges of the middle zone used by DALDARA 23. Swapping MIN and MAX
            // would leave that zone empty.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            // Upper edge of the Tenkan/Kijun zone. It equals MnTK on bars where the two lines
            // meet.
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // One-or-zero flag for Tenkan at or above Kijun. BRTK below is its exact complement,
            // so a tie counts toward BLTK.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // The five ranked series: sma1 is the close, sma2 Tenkan, sma3 Kijun, sma4 SenkouA and
            // sma5 SenkouB. Every Con test below refers to these names, so changing one assignment
            // changes the meaning of every weighted ordering.
            FormulaData sma1 = CLOSE;
            sma1.Name = "SMA1";
            FormulaData sma2 = Tenkan.Clone();
            sma2.Name = "SMA2";
            FormulaData sma3 = Kijun.Clone();
            sma3.Name = "SMA3";
            FormulaData sma4 = SenkouA.Clone();
            sma4.Name = "SMA4";
            FormulaData sma5 = SenkouB.Clone();
            sma5.Name = "SMA5";
            // Each Con test is a chain of four strict comparisons. It holds only when the five
            // values sit in that exact descending order, and then it scores its weight, otherwise
            // 0. Example: close 105, Tenkan 103, Kijun 101, SenkouA 99, SenkouB 97 meets only this
            // chain, so P10 = 10. A tie between any two of the five fails every strict chain.
            FormulaData P10 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma5, 10, 0);
            P10.Name = "P10";
            // Differs from P10 only in the last pair. With SenkouB above SenkouA, the values 105,
            // 103, 101, 97, 99 meet only this chain and score 9.
            FormulaData Con9A = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma5, 9, 0);
            Con9D.Name = "Con9D";
            // A group sum adds the scores of its tests. The weight itself is written into each IF,
            // so a test moved to another group keeps its own weight unless that literal is changed
            // too.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            FormulaData Con8A = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma5 & sma5 > sma4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma5, 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            FormulaData Con7A = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma5, 7, 0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma3, 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma5 & sma5 > sma2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3 & sma3 > sma5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            FormulaData Con3A = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma5, 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(sma1 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma5, 1, 0);
            Con1J.Name = "Con1J";
            // The positive groups P10 down to P1 hold 1, 4, 3, 6, 7, 6, 4, 10, 6 and 10 tests, 57
            // in all. The negative groups M1 to M10 below hold another 57.
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // Negative weights start here, scored the same way from -1 down to -10.
            FormulaData ConM1A = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(sma5 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma3, -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma2, -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(sma2 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma1, -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            FormulaData ConM4A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma1 & sma1 > sma4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 >sma2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma3 & sma3 >sma1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(sma4 > sma3 & sma3 > sma2 & sma2 >sma5 & sma5 > sma1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(sma3 > sma5 & sma5 > sma2 & sma2 >sma4 & sma4 > sma1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 >sma2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 >sma3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 >sma1, -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma3, -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            FormulaData ConM7A = IF(sma5 >sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(sma5 >sma2 & sma2 >sma4 & sma4 > sma3 & sma3 > sma1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(sma3 >sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(sma5 > sma4 & sma4 >sma1 & sma1 > sma3 & sma3 > sma2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(sma5 > sma4 & sma4 > sma2 & sma2 >sma1 & sma1 > sma3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(sma4 > sma3 & sma3 >sma5 & sma5 > sma2 & sma2 > sma1, -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma1 & sma1 > sma2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // The full reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close scores -10.
            FormulaData M10 = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -10, 0);
            M10.Name = "M10";
            // Sum of all twenty groups. The 114 tests are fewer than the 120 possible orders of
            // five values, so some strict orderings match no test and score 0, just like a tie.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // The previous bar's ordering score. It is built but is not in the returned package.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // Two-bar range: the highest high minus the lowest low of each pair of bars, averaged
            // over 20 bars. Example: highs 12 and 11 with lows 9 and 10 give a range of 12 - 9 =
            // 3.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            // Standard deviation of the same two-bar range over 20 bars. Because it is never
            // negative, the seven ladder levels below keep a fixed order.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Long-side ladder. Each BLV level is the 20-bar highest of H - AVTR, shifted by a
            // multiple of SD from -3 SD for BLV7 up to +3 SD for BLV1. Since each shifted series
            // is ordered bar by bar, their highs keep that order: BLV1 >= BLV2 >= ... >= BLV7.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";

            // Short-side ladder, built from lows as 20-bar lowest values of L + AVTR. BrV7 adds 3
            // SD and BrV1 subtracts 3 SD, so BrV1 <= BrV2 <= ... <= BrV7.
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";

            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            FormulaData BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";

            FormulaData BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";

            // Level 4 has no SD term and sits in the middle of each ladder. Example: if one bar
            // with H 110, AVTR 4 and SD 1 holds the 20-bar maximum for every level, then BLV4 is
            // 106, BLV7 is 103 and BLV1 is 109.
            FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";

            FormulaData BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";

            FormulaData BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";

            FormulaData BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";

            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";

            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";

            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";

            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // Uses the long ladder when the ordering score is zero or above, otherwise the short
            // ladder. A bar scoring 0 from a tie or an unmatched order therefore uses the long
            // side. When the sign flips, all seven Val lines switch ladders on the same bar.
            FormulaData Val7 = (IF(Total >= 0, BLV7, BrV7));
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");

            FormulaData Val6 = (IF(Total >= 0, BLV6, BrV6));
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");

            FormulaData Val5 = (IF(Total >= 0, BLV5, BrV5));
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");

            FormulaData Val4 = (IF(Total >= 0, BLV4, BrV4));
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");

            FormulaData Val3 = (IF(Total >= 0, BLV3, BrV3));
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");

            FormulaData Val2 = (IF(Total >= 0, BLV2, BrV2));
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");

            FormulaData Val1 = (IF(Total >= 0, BLV1, BrV1));
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // The constant condition 1 makes FILLRGN fill between Val1 and Val2 on every bar. The
            // six fills cover the six gaps between neighbouring Val lines, each with its own Brush
            // attribute.
            FormulaData RGB1 = FILLRGN(1, Val1, Val2);
            RGB1.SetAttrs("Brush#45FFD700");

            FormulaData RGB2 = FILLRGN(1, Val2, Val3);
            RGB2.SetAttrs("Brush#55ADFF2F");

            FormulaData RGB3 = FILLRGN(1, Val3, Val4);
            RGB3.SetAttrs("Brush#35008000");

            FormulaData RGB4 = FILLRGN(1, Val4, Val5);
            RGB4.SetAttrs("Brush#30FF0000");

            FormulaData RGB5 = FILLRGN(1, Val5, Val6);
            RGB5.SetAttrs("Brush#2000FFFF");

            FormulaData RGB6 = FILLRGN(1, Val6, Val7);
            RGB6.SetAttrs("Brush#30D3D3D3");

            // Text visibility is turned off for all seven ladder lines; the fills are left as they
            // are.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // Typical price averaged over only 3 bars and taken from the previous bar, so DD
            // excludes the current bar just as MID does.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD one more bar back, two bars behind the current bar. Comparing DD with DD1 shows
            // whether the short average rose or fell.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // Same construction over 15 bars. WD is returned and drawn, but no test reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn put the pair in order, so the DALDARA 22 zones do not depend on which
            // of DD and DD1 is higher. Example: DD 100 and DD1 102 give PLmn 100 and PLmx 102.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Fills between DD and DD1 only on bars where DD is higher; RGB8 covers bars where it
            // is lower. Where the two are equal, neither fill applies.
            FormulaData RGB7 = FILLRGN(DD > DD1, DD, DD1);
            RGB7.SetAttrs("Brush#5000FF00");

            FormulaData RGB8 = FILLRGN(DD < DD1, DD, DD1);
            RGB8.SetAttrs("Brush#80008000");

            // Each A test averages close minus open over a window and scores 1 when that average
            // is zero or above. Example for A1: C - O of 2, -1 and -0.5 over 3 bars averages about
            // 0.17, so A1 = 1.
            FormulaData A1 = IF(MA(C - O, 3) >= 0, 1, 0);
            A1.Name = "A1";

            // Windows grow by 3 bars per step, so An uses 3 * n bars: from 3 for A1 up to 60 for
            // A20. DALDARA 2..21 picks An with n = DALDARA - 1.
            FormulaData A2 = IF(MA(C - O, 6) >= 0, 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(MA(C - O, 9) >= 0, 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF(MA(C - O, 12) >= 0, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(MA(C - O, 15) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(MA(C - O, 18) >= 0, 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(MA(C - O, 21) >= 0, 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(MA(C - O, 24) >= 0, 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(MA(C - O, 27) >= 0, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(MA(C - O, 30) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(MA(C - O, 33) >= 0, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(MA(C - O, 36) >= 0, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(MA(C - O, 39) >= 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(MA(C - O, 42) >= 0, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(MA(C - O, 45) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(MA(C - O, 48) >= 0, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(MA(C - O, 51) >= 0, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(MA(C - O, 54) >= 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(MA(C - O, 57) >= 0, 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF(MA(C - O, 60) >= 0, 1, 0);
            A20.Name = "A20";

            // Total is reassigned here and now holds the count of A1..A20, from 0 to 20.
            // Val1..Val7 and RT were built from the earlier ordering score and keep it. From this
            // point on, including the DALDARA == 1 test below, Total means the Qstick count. For
            // example, 14 of the 20 averages at or above zero gives Total = 14.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Five-bar average of the A1..A20 count. It is built but is not in the returned
            // package.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup counts an unchanged close as up, and CloseDn needs a strict drop. With both
            // closes defined, each bar falls into exactly one of them, and that decides which of
            // each colour pair a marked bar lands in.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // For a given DALDARA value only one branch can apply, and every other bar falls through
            // to NaN. With DALDARA = 1 a bar is marked when the Qstick count dropped from the previous
            // bar. With DALDARA from 2 to 21 it is marked when the chosen An is 0. AA1 and AA2 split
            // these bars by the direction of the close.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                              IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                              IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                             IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                             IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                              IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                              IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                              IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                              IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                              IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                              IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                              IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                              IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                              IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                              IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                              IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                              IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                              IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                              IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                              IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                              IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                              (FormulaData)double.NaN)))))))))))))))))))));
            // AA1 holds STOCK on up-close bars that pass the selected test, and NaN elsewhere.
            // With DALDARA 1, a count of 14 on the previous bar and 12 now, with a higher close,
            // puts the bar here; a lower close puts it in AA2.
            AA1.Name = "AA1";
            // The attributes draw these bars with a white brush and dark red colour. AA2 uses dark
            // red for both, so up and down closes in this mode differ only by brush.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                              IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
                              (FormulaData)double.NaN)))))))))))))))))))));
            // Down-close counterpart of AA1, with the same twenty-one branches and the same NaN
            // fallback.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // This mirrors AA1 with the opposite test: the count is the same or higher, or An is
            // 1. So for DALDARA 1..21 every bar with defined inputs gets exactly one of AA1..AA4.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
                              IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                              IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                             IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                             IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                              IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                              IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                              IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                              IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                              IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                              IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                              IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                              IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                              IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                              IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                              IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                              IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                              IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                              IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                              IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                              IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                              (FormulaData)Double.NaN)))))))))))))))))))));
            // With DALDARA 1, a count that stays level, such as 12 after 12, is not a drop and
            // lands here on an up close. With DALDARA 2..21, An equal to 1 lands here.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                              IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
                              (FormulaData)Double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            // Blue brush and colour for down closes, against the white brush of AA3 for up closes.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 marks closes under PLmn in red. A close exactly on PLmn, below PLmx, is
            // gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, (FormulaData)Double.NaN);
            // Example with PLmn 100 and PLmx 102: a close of 99 is red (AA5 if up, AA6 if down),
            // 101 is gold, and 102 or above is blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Red down-close bars in the pivot mode. The same CLOSE < PLmn test as AA5, split by
            // CloseDn.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // The blue zone uses >=, so a close exactly on PLmx counts as blue rather than gold.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, (FormulaData)Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Blue down-close bars in the pivot mode, the CloseDn side of AA7.
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close between the two pivot values (or on PLmn) is coloured
            // gold.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (FormulaData)Double.NaN);
            // When DD equals DD1, PLmn equals PLmx and this test cannot hold. Each close on such a
            // bar is then either red or blue.
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Gold down-close bars, the CloseDn side of AA9's zone test.
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three zones, with MnTK and MxTK from Tenkan and Kijun in place
            // of the pivot pair. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, (FormulaData)Double.NaN);
            // Example: Tenkan 105 and Kijun 100 give MnTK 100 and MxTK 105. A close of 99 is red,
            // 100 up to just under 105 is gold, and 105 or above is blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Red down-close bars in the Tenkan/Kijun mode.
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // The >= test puts a close exactly on MxTK in blue, as in the pivot mode.
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, (FormulaData)Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Blue down-close bars in the Tenkan/Kijun mode.
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Gold test for DALDARA 23. It cannot hold on bars where Tenkan equals Kijun, because
            // MnTK and MxTK then coincide.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, (FormulaData)Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Gold down-close bars in the Tenkan/Kijun mode.
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text visibility is turned off for all sixteen colouring series.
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


            // The array sets what Run returns: five band lines, seven ladder lines and six fills,
            // then DD, DD1, WD and their two fills, then AA1..AA16, 39 series in all. Tenkan,
            // Kijun, Chikou, the spans, both meanings of Total and TotalA are intermediates only;
            // a series must be added here to be returned.
            return new FormulaPackage(new FormulaData[] {MID, HL, LL, HL2, LL2,
                Val7, Val6, Val5, Val4, Val3, Val2, Val1, RGB1, RGB2, RGB3, RGB4, RGB5, RGB6, DD, DD1, WD, RGB7, RGB8,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }
        
        public override string LongName
        {
            get
            {
                // The display name returned here is "Clouds", independent of the class name.
                return "Clouds";
            }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}

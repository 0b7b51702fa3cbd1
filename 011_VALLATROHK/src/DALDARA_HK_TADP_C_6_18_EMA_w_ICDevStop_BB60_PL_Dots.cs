/*
 * Builds a chart overlay from bar prices: two pairs of deviation bands around a one-bar-lagged
 * typical-price average, seven levels made from 20-bar rolling highs and lows offset by an average
 * two-bar range, a shaded zone between two lagged short averages, and price bars coloured by one
 * of four modes. Run computes every series top to bottom in one pass, reading its settings from
 * the public fields that match the parameters the constructor registers. Two scores decide
 * colours. A ranking of close against Tenkan, Kijun and the two Senkou lines picks the side of the
 * seven levels, and a six-state EMA(6)/EMA(18) score colours mode 1 bars. Both scores live in the
 * variable Total, which is reassigned midway, so statement order decides which score each output
 * reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute places this formula under "HK" among the available formulas. The
    /// class holds no state besides its parameter fields and the data provider set in Run.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_TADP_C_6_18_EMA_w_ICDevStop_BB60_PL_Dots : FormulaBase

    {
        /// <summary>
        /// Number of bars for both the band average and the band deviation. The constructor allows
        /// 10 to 100, default 60.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the close's standard deviation for the first band pair, HL and LL. Its
        /// allowed range of 0.8 to 3 overlaps PZ2's range of 1.8 to 4. A PZ1 set above PZ2
        /// therefore puts the HL/LL pair outside HL2/LL2.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the second band pair, HL2 and LL2. The default is 2, against 1 for PZ1.
        /// </summary>
        public double PZ2;

        /// <summary>
        /// Lookback for Tenkan, the midpoint of the highest high and lowest low. Tenkan feeds the
        /// ordering score, SenkouA and the mode 4 bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun's lookback. It is also the number of bars SenkouA and SenkouB are shifted, and
        /// half of SenkouB's lookback. At the default of 26, SenkouB spans 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only the value 0 blanks the Chikou series with NaN. Any other value makes Chikou the
        /// close shifted by minus KIJUNPERIOD bars.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Colour mode for the price bars. Each AA series tests this field for one exact value: 1
        /// uses the EMA score sign, 2 uses each EMA state, 3 uses the DD/DD1 pair and 4 uses
        /// Tenkan/Kijun.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers one parameter per public field, in field order. Each has a display name, a
        /// default, a minimum and a maximum as strings, and an empty last argument.
        /// </summary>
        public DALDARA_HK_TADP_C_6_18_EMA_w_ICDevStop_BB60_PL_Dots()
        {
            // Each parameter is given as name, default, minimum and maximum. The defaults here are
            // a BBN of 60, multipliers of 1 and 2, Tenkan 9, Kijun 26, Chikou hidden, and DALDARA mode
            // 1.
            this.AddParam("BBN", "60", "10", "100", "");
            // Pz1 allows fractional values down to 0.8, so the first band pair can sit narrower
            // than one standard deviation.
            this.AddParam("Pz1", "1", ".8", "3", "");
            this.AddParam("Pz2", "2", "1.8", "4", "");
            // The lower bound of 0 is accepted here for both Tenkan and Kijun lookbacks.
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            // Kijun's maximum of 100 lets SenkouB look back 200 bars and shift 100, so early bars
            // have no history for the ordering score.
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            // Range 0 to 1. It switches the Chikou series between hidden and shifted close.
            this.AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA runs from 0 to 4. The coloured price bars check only for 1 to 4, so 0 draws none
            // of them.
            this.AddParam("DALDARA", "1", "0", "4", "");

        }


        /// <summary>
        /// Builds every output from the given provider and returns the drawable series in one
        /// package. Intermediate series such as Tenkan, Kijun, the Senkou lines and the scores are
        /// inputs only. Steps must stay in order, because the later Total assignment replaces the
        /// variable the seven levels read earlier.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series such as H, L, C or CLOSE is read below.
            this.DataProvider = DP;




            // Takes the typical price (H+L+C)/3 averaged over BBN bars, then shifts it one bar
            // with REF(…, 1). Bar t therefore shows the average that ended at bar t−1. With BBN 60
            // it covers bars t−60 through t−1.
            FormulaData BBsAvg = REF(MA((this.H + this.L + this.C) / 3.0, this.BBN), 1);
            BBsAvg.Name = "MID";
            BBsAvg.SetAttrs("Width3,ColorBlue");
            // Band offset is PZ1 times the population standard deviation of the close over BBN
            // bars, and it has no one-bar shift. Example: MID 100, deviation 2, PZ1 1 gives HL 102
            // and LL 98.
            FormulaData BBsHL = BBsAvg + this.PZ1 * STDP(this.CLOSE, this.BBN);
            BBsHL.Name = "HL";
            BBsHL.SetAttrs("Width2,ColorBlack");
            FormulaData BBsLL = BBsAvg - this.PZ1 * STDP(this.CLOSE, this.BBN);
            BBsLL.Name = "LL";
            BBsLL.SetAttrs("Width2,ColorBlack");

            // Same construction with PZ2. With MID 100, deviation 2 and PZ2 2, HL2 is 104 and LL2
            // is 96.
            FormulaData BBsHL2 = BBsAvg + this.PZ2 * STDP(this.CLOSE, this.BBN);
            BBsHL2.Name = "HL2";
            BBsHL2.SetAttrs("Width2,ColorBlack");
            FormulaData BBsLL2 = BBsAvg - this.PZ2 * STDP(this.CLOSE, BBN);
            BBsLL2.Name = "LL2";
            BBsLL2.SetAttrs("Width2,ColorBlack");
            // Turns off the value text for all five band lines. The lines themselves are still
            // returned and drawn.
            SETTEXTVISIBLE(BBsAvg, false);
            SETTEXTVISIBLE(BBsHL, false);
            SETTEXTVISIBLE(BBsLL, false);
            SETTEXTVISIBLE(BBsHL2, false);
            SETTEXTVISIBLE(BBsLL2, false);

            // Midpoint of the TENKANPERIOD-bar range. Example: highest high 110 and lowest low 100
            // give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars. Being longer by default, it reacts more slowly
            // than Tenkan.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0, every bar is NaN. Otherwise the REF offset is negative, so it
            // reads the close KIJUNPERIOD bars on the opposite side from the positive REF shifts
            // used elsewhere. The series is not in the returned package.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun, shifted KIJUNPERIOD bars. With the default 26, bar t
            // holds (Tenkan+Kijun)/2 from bar t−26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Midpoint over twice the Kijun lookback, then shifted the same KIJUNPERIOD bars as
            // SenkouA. Defaults give a 52-bar range read from 26 bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Lower of Tenkan and Kijun on each bar, with MaxTK as the higher one. Only the mode 4
            // bar tests use them.
            FormulaData MinTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MinTK.Name = "MnTK";
            FormulaData MaxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MaxTK.Name = "MxTK";
            FormulaData BearLongTenkanKijunPF = (Tenkan >= Kijun);
            BearLongTenkanKijunPF.Name = "BLTK";
            FormulaData BearRevertLongTenkanKijunPF = (Tenkan < Kijun);
            BearRevertLongTenkanKijunPF.Name = "BRTK";

            // SMA1 to SMA5 stand for close, Tenkan, Kijun, SenkouA and SenkouB, in that order.
            // Each scoring test below ranks these five. Renumbering them would change which
            // ordering each score belongs to.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";

            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";

            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";

            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";

            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";


            // Each IF tests one strict chain through all five series. A strict chain forces all
            // five to differ, so any tie between two series fails this test and every other one.
            // P10 holds 10 only when close > Tenkan > Kijun > SenkouA > SenkouB.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, (FormulaData)10, (FormulaData)0);
            P10.Name = "P10";

            // Example: close 105, Tenkan 103, Kijun 101, SenkouB 100, SenkouA 99 gives 105 > 103 >
            // 101 > 100 > 99 in the 1‑2‑3‑5‑4 chain, so Con9A is 9.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, (FormulaData)9, (FormulaData)0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, (FormulaData)9, (FormulaData)0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, (FormulaData)9, (FormulaData)0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, (FormulaData)9, (FormulaData)0);
            Con9D.Name = "Con9D";
            // A bar's five distinct values have exactly one ordering, and the four chains here
            // differ, so P9 is either 9 or 0. The same holds for each group sum below.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // Score 8 chains: close above Kijun above Tenkan above SenkouB above SenkouA, and two
            // others led by Tenkan.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, (FormulaData)8, (FormulaData)0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, (FormulaData)8, (FormulaData)0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, (FormulaData)8, (FormulaData)0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            // Score 7 has six chains. Con7C is the only one here led by Kijun.
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, (FormulaData)7, (FormulaData)0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, (FormulaData)7, (FormulaData)0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, (FormulaData)7, (FormulaData)0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, (FormulaData)7, (FormulaData)0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, (FormulaData)7, (FormulaData)0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, (FormulaData)7, (FormulaData)0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";


            // Score 6 has seven chains, led by Tenkan, Kijun or the close.
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, (FormulaData)6, (FormulaData)0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, (FormulaData)6, (FormulaData)0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, (FormulaData)6, (FormulaData)0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, (FormulaData)6, (FormulaData)0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, (FormulaData)6, (FormulaData)0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, (FormulaData)6, (FormulaData)0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, (FormulaData)6, (FormulaData)0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";

            // Score 5 chains. Con5F is the only one with SenkouA in second place.
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, (FormulaData)5, (FormulaData)0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, (FormulaData)5, (FormulaData)0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, (FormulaData)5, (FormulaData)0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, (FormulaData)5, (FormulaData)0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, (FormulaData)5, (FormulaData)0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, (FormulaData)5, (FormulaData)0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            // Score 4 chains. Con4D is the first positive score led by SenkouA.
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, (FormulaData)4, (FormulaData)0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, (FormulaData)4, (FormulaData)0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, (FormulaData)4, (FormulaData)0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, (FormulaData)4, (FormulaData)0);
            Con4D.Name = "Con4D";

            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

            // Score 3 has ten chains, the largest positive group along with score 1.
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)3, (FormulaData)0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, (FormulaData)3, (FormulaData)0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)3, (FormulaData)0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, (FormulaData)3, (FormulaData)0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, (FormulaData)3, (FormulaData)0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, (FormulaData)3, (FormulaData)0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, (FormulaData)3, (FormulaData)0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, (FormulaData)3, (FormulaData)0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, (FormulaData)3, (FormulaData)0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, (FormulaData)3, (FormulaData)0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

            // Score 2 chains. Con2A puts SenkouB second with Tenkan on top.
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)2, (FormulaData)0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, (FormulaData)2, (FormulaData)0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, (FormulaData)2, (FormulaData)0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, (FormulaData)2, (FormulaData)0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, (FormulaData)2, (FormulaData)0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, (FormulaData)2, (FormulaData)0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

            // Score 1 has ten chains. The close sits anywhere from first to fourth.
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, (FormulaData)1, (FormulaData)0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)1, (FormulaData)0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)1, (FormulaData)0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, (FormulaData)1, (FormulaData)0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)1, (FormulaData)0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, (FormulaData)1, (FormulaData)0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, (FormulaData)1, (FormulaData)0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, (FormulaData)1, (FormulaData)0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, (FormulaData)1, (FormulaData)0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, (FormulaData)1, (FormulaData)0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            // Negative scores begin here. Every chain below is a different ordering from all
            // positive chains, so a bar can never earn both a positive and a negative score.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)(-1), (FormulaData)0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)(-1), (FormulaData)0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)(-1), (FormulaData)0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)(-1), (FormulaData)0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (FormulaData)(-1), (FormulaData)0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, (FormulaData)(-1), (FormulaData)0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (FormulaData)(-1), (FormulaData)0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (FormulaData)(-1), (FormulaData)0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (FormulaData)(-1), (FormulaData)0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, (FormulaData)(-1), (FormulaData)0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

            // Score −2 chains, led by SenkouB, Kijun, Tenkan or SenkouA.
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)(-2), (FormulaData)0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)(-2), (FormulaData)0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (FormulaData)(-2), (FormulaData)0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (FormulaData)(-2), (FormulaData)0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, (FormulaData)(-2), (FormulaData)0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (FormulaData)(-2), (FormulaData)0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            // Score −3 has ten chains, matching the ten of score 3.
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, (FormulaData)(-3), (FormulaData)0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)(-3), (FormulaData)0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)(-3), (FormulaData)0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-3), (FormulaData)0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (FormulaData)(-3), (FormulaData)0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)(-3), (FormulaData)0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (FormulaData)(-3), (FormulaData)0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (FormulaData)(-3), (FormulaData)0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (FormulaData)(-3), (FormulaData)0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (FormulaData)(-3), (FormulaData)0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            // Score −4 chains. Con4A's score 4 has four chains as well.
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)(-4), (FormulaData)0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, (FormulaData)(-4), (FormulaData)0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-4), (FormulaData)0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (FormulaData)(-4), (FormulaData)0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

            // Score −5 chains. SenkouA or SenkouB is above the close in every one.
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (FormulaData)(-5), (FormulaData)0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-5), (FormulaData)0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (FormulaData)(-5), (FormulaData)0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (FormulaData)(-5), (FormulaData)0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-5), (FormulaData)0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (FormulaData)(-5), (FormulaData)0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";

            // Score −6 has seven chains, mirroring the seven of score 6 in count.
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-6), (FormulaData)0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-6), (FormulaData)0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (FormulaData)(-6), (FormulaData)0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-6), (FormulaData)0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-6), (FormulaData)0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (FormulaData)(-6), (FormulaData)0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-6), (FormulaData)0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

            // Score −7 chains. The close is last or second to last in each.
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-7), (FormulaData)0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-7), (FormulaData)0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-7), (FormulaData)0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-7), (FormulaData)0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-7), (FormulaData)0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (FormulaData)(-7), (FormulaData)0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            // Score −8 chains, with SenkouA or SenkouB on top.
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-8), (FormulaData)0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-8), (FormulaData)0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-8), (FormulaData)0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            // Score −9 chains. Con9D is the exact reverse of Con9A.
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-9), (FormulaData)0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-9), (FormulaData)0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-9), (FormulaData)0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-9), (FormulaData)0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            // The exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close gives −10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-10), (FormulaData)0);
            M10.Name = "M10";

            // The 114 chains above are all different orderings out of 120 possible, so at most one
            // holds per bar. Total is that chain's score, from −10 to 10. It is 0 on a tie or an
            // unlisted ordering. In the Con9A example, Total is 9.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");


            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Two-bar range is the highest high minus the lowest low of this bar and the previous
            // one, averaged over 20 bars. Example: highs 105 and 107 with lows 100 and 102 give a
            // range of 7.
            FormulaData AVTR = MA(HHV(this.H, 2) - LLV(this.L, 2), 20);
            AVTR.Name = "AVTR";
            // Standard deviation of the same two-bar range over 20 bars. It spaces the seven level
            // offsets one deviation apart.
            FormulaData SD = STD(HHV(this.H, 2) - LLV(this.L, 2), 20);
            SD.Name = "SD";
            // Each long-side level is the 20-bar highest of high minus AVTR plus k×SD, with k from
            // −3 for BLV7 to +3 for BLV1. Each short-side level is the 20-bar lowest of low plus
            // AVTR minus k×SD. With a steady AVTR of 4, SD of 1, high 110 and low 90, BLV7 to BLV1
            // run 103 to 109 and BrV7 to BrV1 run 97 to 91.
            FormulaData BLV7 = HHV(this.H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            FormulaData BrV7 = LLV(this.L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(this.H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(this.L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(this.H - AVTR - SD, 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(this.L + AVTR + SD, 20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(this.H - AVTR, 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(this.L + AVTR, 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(this.H - AVTR + SD, 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(this.L + AVTR - SD, 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(this.H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(this.L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(this.H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(this.L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";
            // Total here is still the ordering score from above. A score of 0 counts as the long
            // side. Val1 is always nearest the price extreme and Val7 farthest, so with the
            // example numbers Val7 flips between 103 and 97 as the score's sign changes.
            FormulaData Val7 = IF((Total >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF((Total >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF((Total >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF((Total >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF((Total >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF((Total >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF((Total >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // A condition of 1 fills on every bar. The six fills shade each gap between
            // neighbouring Val lines, each with its own semi-transparent brush.
            FormulaData FillRGN12 = FILLRGN(1, Val1, Val2);
            FillRGN12.SetAttrs("Brush#45FFD700");
            FormulaData FillRGN23 = FILLRGN(1, Val2, Val3);
            FillRGN23.SetAttrs("Brush#55ADFF2F");
            FormulaData FillRGN34 = FILLRGN(1, Val3, Val4);
            FillRGN34.SetAttrs("Brush#35008000");
            FormulaData FillRGN45 = FILLRGN(1, Val4, Val5);
            FillRGN45.SetAttrs("Brush#30FF0000");
            FormulaData FillRGN56 = FILLRGN(1, Val5, Val6);
            FillRGN56.SetAttrs("Brush#2000FFFF");
            FormulaData FillRGN67 = FILLRGN(1, Val6, Val7);
            FillRGN67.SetAttrs("Brush#30D3D3D3");
            // Turns off the value text for the seven levels. Their lines and fills are still
            // drawn.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // Three-bar typical-price average shifted one bar, so bar t averages bars t−3 to t−1.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted once more, i.e. the three-bar average ending at bar t−2.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average with the same one-bar shift as DD. It is drawn but
            // no test reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Higher and lower of DD and DD1 per bar. Only the mode 3 bar tests use them.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Fills between DD and DD1 with one brush while DD is above DD1 and another while it
            // is below. On bars where they are equal, neither fill shows.
            FormulaData FillRGNPLUP = FILLRGN(DD > DD1, DD, DD1);
            FillRGNPLUP.SetAttrs("Brush#5000FF00");
            FormulaData FillRGNPLDN = FILLRGN(DD < DD1, DD, DD1);
            FillRGNPLDN.SetAttrs("Brush#80008000");

            // Six- and eighteen-bar EMAs of the close. Their relative position and the close's
            // place against both give six exclusive states.
            FormulaData ML1 = EMA(CLOSE, 6);
            ML1.Name = "ML1";
            FormulaData ML2 = EMA(CLOSE, 18);
            ML2.Name = "ML2";
            // With ML1 below ML2: a close between them is 1, above both is 2 and below both is −3.
            // With ML1 above ML2: a close between them is −1, below both is −2 and above both is
            // 3. Example: ML1 50, ML2 52, close 51 gives RecP 1.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, (FormulaData)1, (FormulaData)0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, (FormulaData)(-1), (FormulaData)0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, (FormulaData)2, (FormulaData)0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, (FormulaData)(-2), (FormulaData)0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, (FormulaData)3, (FormulaData)0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, (FormulaData)(-3), (FormulaData)0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Rebinds Total to a new series holding −3 to 3. The Val lines keep the ordering score
            // they were built from. AA1 to AA4 below read this EMA score. Any tie, such as ML1
            // equal to ML2 or the close on an EMA, gives 0, which mode 1 treats as non-negative.
            Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // An unchanged close counts as up, so exactly one of Closeup and CloseDn holds on each
            // bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Mode 1 colours the bar blue for an EMA score at or above 0 and red below it. On up
            // closes it uses a white brush and on down closes a solid one, so each bar shows
            // hollow or filled.
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, (FormulaData)double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, (FormulaData)double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, (FormulaData)double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, (FormulaData)double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 2 gives each EMA state its own colour, again hollow on up closes and filled on
            // down. A tie bar matches no state, so no mode 2 bar is drawn for it.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, (FormulaData)double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, (FormulaData)double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            // WarnP and DispP carry negative values, so these tests compare against −1 and −2
            // rather than 1 and 2.
            FormulaData AA7 = IF(DALDARA == 2 & WarnP == (-1) & Closeup, STOCK, (FormulaData)double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF(DALDARA == 2 & WarnP == (-1) & CloseDn, STOCK, (FormulaData)double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, (FormulaData)double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, (FormulaData)double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF(DALDARA == 2 & DispP == (-2) & Closeup, STOCK, (FormulaData)double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 2 & DispP == (-2) & CloseDn, STOCK, (FormulaData)double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, (FormulaData)double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, (FormulaData)double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF(DALDARA == 2 & BearP == (-3) & Closeup, STOCK, (FormulaData)double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF(DALDARA == 2 & BearP == (-3) & CloseDn, STOCK, (FormulaData)double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 places the close against the DD/DD1 pair. A close exactly on PLmn, below
            // PLmx, is gold. When DD equals DD1, a close at that value counts as above (blue).
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, (FormulaData)double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, (FormulaData)double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, (FormulaData)double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, (FormulaData)double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // In mode 3, the middle case needs the close at or above PLmn and below PLmx, so
            // it never shows when DD equals DD1.
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (FormulaData)double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (FormulaData)double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 mirrors mode 3 but places the close against the lower and higher of Tenkan
            // and Kijun. Closes below both are red.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < MinTK & Closeup, STOCK, (FormulaData)double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < MinTK & CloseDn, STOCK, (FormulaData)double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close at or above the higher of the two is blue. When Tenkan equals Kijun, a close
            // at that value lands here.
            FormulaData AA25 = IF(DALDARA == 4 & CLOSE >= MaxTK & Closeup, STOCK, (FormulaData)double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 4 & CLOSE >= MaxTK & CloseDn, STOCK, (FormulaData)double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold middle band needs MinTK ≤ close < MaxTK. It can never show on bars where
            // Tenkan equals Kijun.
            FormulaData AA27 = IF(DALDARA == 4 & CLOSE >= MinTK & CLOSE < MaxTK & Closeup, STOCK, (FormulaData)double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 4 & CLOSE >= MinTK & CLOSE < MaxTK & CloseDn, STOCK, (FormulaData)double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Turns off the value text for all 28 coloured bar series. Only one of them holds a
            // price on any bar.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);

            // Returned in this order: bands, levels, level fills, DD/DD1/WD, their fills, then the
            // coloured bars. Series left out of the list, such as Tenkan, Kijun, Chikou, the
            // Senkou lines and both scores, feed the others but are not returned.
            return new FormulaPackage(new FormulaData[] {
                BBsAvg, BBsHL, BBsLL, BBsHL2, BBsLL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FillRGN12, FillRGN23, FillRGN34,
                FillRGN45, FillRGN56, FillRGN67, DD, DD1, WD, FillRGNPLUP, FillRGNPLDN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
                AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26,
                AA27, AA28}, "");

        }


        /// <summary>
        /// Short name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Fixed text returned as the formula's description. It is not read by Run.
        /// </summary>
        public override string Description
        {
            get
            {
                // Holds a price formula keyed by Type1: 1 to 4 pick open, high, low or close, 5 to
                // 7 pick averages, and any other value gives the four-price average. It is
                // followed by a list of period combinations. None of these values matches a
                // parameter registered in the constructor.
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }


    }
}

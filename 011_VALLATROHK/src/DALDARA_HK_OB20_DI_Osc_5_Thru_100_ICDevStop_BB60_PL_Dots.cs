/*
 * Builds a chart overlay from bar prices and returns a fixed list of series to draw. Run first
 * builds a one-bar-shifted typical-price average with two pairs of deviation bands. It then ranks
 * the close against four Ichimoku-style lines into a signed score, and the sign of that score
 * decides which side of price seven volatility levels sit on, with filled bands between them. Next
 * come short typical-price averages with their fill, a count of twenty DI oscillators, and sixteen
 * bar-colouring series gated by the DALDARA parameter. Run reads the parameter fields, so they
 * must hold their values before it is called.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#pragma warning disable 1591

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_DI_Osc_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for the MID average and for the STDP band width. Registered with default 60 and
        /// range 10 to 100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the population deviation of CLOSE for the inner bands HL and LL. Default
        /// 1, range 0.8 to 3.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2. Default 2, range 1.8 to 4. The ranges of PZ1
        /// and PZ2 overlap, so a PZ2 below PZ1 puts the "outer" bands inside the inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Look-back for Tenkan's high/low midpoint, default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used in three ways: as the Kijun window, doubled as the SenkouB window, and as the bar
        /// shift applied to SenkouA and SenkouB. With the default 26 that means a 52-bar window and
        /// a 26-bar shift.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule, default 2, range 0 to 23. Every test compares it with ==
        /// against a whole number, so a fractional value matches no rule and all sixteen colouring
        /// series stay NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each parameter by name as strings: default, lower bound, upper bound. The
        /// names differ from the public fields only in letter case, for example "Pz1" for PZ1.
        /// </summary>
        public DALDARA_HK_OB20_DI_Osc_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Inherited);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Inherited);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Inherited);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Inherited);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Inherited);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Inherited);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Inherited);
        }

        /// <summary>
        /// Every line below is a whole-series expression, not a per-bar loop. Arithmetic and
        /// comparisons on FormulaData combine series bar by bar, and &amp; joins comparison results
        /// into one condition for IF. Many series are only intermediates; just the ones listed in
        /// the returned package are handed back.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before anything else. Every price series read below (H, L, C, HIGH, LOW,
            // CLOSE, STOCK) is used only after this assignment.
            DataProvider = DP;

            // Typical price (H+L+C)/3 averaged over BBN bars, then shifted back one bar by REF.
            // Each bar's centre therefore comes from the previous bar's average.
            FormulaData MID = REF(FormulaBase.MA(((this.H+this.L+this.C)/3),BBN),1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Band width is PZ1 times the population deviation of CLOSE over BBN bars, taken on
            // the current bar while MID is one bar old. Example: MID 100, deviation 2, PZ1 1 gives
            // HL 102 and LL 98. With PZ2 2 the outer bands HL2 and LL2 are 104 and 96.
            FormulaData HL = MID + PZ1*FormulaBase.STDP((this.CLOSE), BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1*FormulaBase.STDP((this.CLOSE), BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2*FormulaBase.STDP((this.CLOSE), BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2*FormulaBase.STDP((this.CLOSE), BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Text visibility is switched off for the five band lines. They are still returned for
            // drawing.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a 9-bar
            // high of 110 and low of 100 give 105.
            FormulaData Tenkan = (FormulaBase.HHV(this.H, TENKANPERIOD) + FormulaBase.LLV(this.L, TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint rule as Tenkan, over KIJUNPERIOD bars.
            FormulaData Kijun = (FormulaBase.HHV(this.H, KIJUNPERIOD) + FormulaBase.LLV(this.L, KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            FormulaData Chikou = FormulaBase.IF( (CHIKOU_PLT == 0.0), double.NaN,FormulaBase.REF(this.C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // The Tenkan/Kijun average shifted back KIJUNPERIOD bars. With 26, each bar's SenkouA
            // is the average that was computed 26 bars earlier.
            FormulaData SenkouA = FormulaBase.REF((Tenkan + Kijun)/2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice KIJUNPERIOD bars (52 by default), shifted back by the same
            // KIJUNPERIOD as SenkouA.
            FormulaData SenkouB = FormulaBase.REF((FormulaBase.HHV(this.H, 2.0*KIJUNPERIOD) + FormulaBase.LLV(this.L, 2.0*KIJUNPERIOD))/2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // The lower and the higher of Tenkan and Kijun. They are the boundaries for the
            // DALDARA 23 colouring.
            FormulaData MnTK = FormulaBase.MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = FormulaBase.MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // The five lines whose order is scored. The fully rising order is close, Tenkan,
            // Kijun, SenkouA, SenkouB, which are SMA1 to SMA5 in that sequence.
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

            // Scores 10 only when close > Tenkan > Kijun > SenkouA > SenkouB holds on the bar. All
            // comparisons are strict, and a strict chain of five values forces all of them to
            // differ. Any tie between two of the lines therefore fails this and every other Con
            // condition, and the score is 0.
            FormulaData P10 = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10.0, 0.0);
            P10.Name = "P10";
            // Each ConNx spells one full strict order of the five lines and yields N or 0. The
            // four 9-point orders here are exactly the four ways to swap one adjacent pair in the
            // fully rising order. Con9A swaps the two Senkou lines, Con9B swaps Tenkan and Kijun,
            // Con9C swaps close and Tenkan, and Con9D swaps Kijun and SenkouA.
            FormulaData Con9A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9.0, 0.0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9.0, 0.0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9.0, 0.0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9.0, 0.0);
            Con9D.Name = "Con9D";
            // Sum of the group. A bar can satisfy two conditions only if both spell the same
            // order, so the group normally contributes 9 or 0.
            FormulaData P9 = (Con9A + Con9B + Con9C + Con9D);
            P9.Name = "P9";

            // 8-point orders. Each is the fully rising order with two separate adjacent pairs
            // swapped.
            FormulaData Con8A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8.0, 0.0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8.0, 0.0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8.0, 0.0);
            Con8C.Name = "Con8C";
            FormulaData P8 = (Con8A + Con8B + Con8C);
            P8.Name = "P8";

            // 7-point orders. As in every group, a bar whose order is not spelled here gets 0 from
            // the group.
            FormulaData Con7A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7.0, 0.0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7.0, 0.0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7.0, 0.0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7.0, 0.0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7.0, 0.0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7.0, 0.0);
            Con7F.Name = "Con7F";
            FormulaData P7 = (Con7A + Con7B + Con7C + Con7D + Con7E + Con7F);
            P7.Name = "P7";

            // 6-point orders, seven conditions. Every comparison is strict, so the tie rule from
            // P10 holds here too.
            FormulaData Con6A = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6.0, 0.0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6.0, 0.0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6.0, 0.0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6.0, 0.0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6.0, 0.0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6.0, 0.0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6.0, 0.0);
            Con6G.Name = "Con6G";
            FormulaData P6 = (Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G);
            P6.Name = "P6";

            // 5-point orders. Close, Tenkan and Kijun may appear in any mix against the Senkou
            // lines.
            FormulaData Con5A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5.0, 0.0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5.0, 0.0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5.0, 0.0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5.0, 0.0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5.0, 0.0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5.0, 0.0);
            Con5F.Name = "Con5F";
            FormulaData P5 = (Con5A + Con5B + Con5C + Con5D + Con5E + Con5F);
            P5.Name = "P5";

            // 4-point orders. Two of them put SenkouB or SenkouA in first place.
            FormulaData Con4A = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4.0, 0.0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4.0, 0.0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4.0, 0.0);
            Con4D.Name = "Con4D";
            FormulaData P4 = (Con4A + Con4B + Con4C + Con4D);
            P4.Name = "P4";

            // 3-point orders, ten conditions summed into P3.
            FormulaData Con3A = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3.0, 0.0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3.0, 0.0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3.0, 0.0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3.0, 0.0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3.0, 0.0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3.0, 0.0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3.0, 0.0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3.0, 0.0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3.0, 0.0);
            Con3J.Name = "Con3J";
            FormulaData P3 = (Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J);
            P3.Name = "P3";

            // 2-point orders, six conditions summed into P2.
            FormulaData Con2A = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2.0, 0.0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2.0, 0.0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2.0, 0.0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2.0, 0.0);
            Con2F.Name = "Con2F";
            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D + Con2E + Con2F);
            P2.Name = "P2";

            // 1-point orders, the last positive group. Lower positive scores still leave Total at
            // or above zero, which selects the BLV levels below.
            FormulaData Con1A = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1.0, 0.0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1.0, 0.0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1.0, 0.0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = FormulaBase.IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1.0, 0.0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1.0, 0.0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1.0, 0.0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1.0, 0.0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1.0, 0.0);
            Con1J.Name = "Con1J";
            FormulaData P1 = (Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J);
            P1.Name = "P1";


            // The negative groups start here. An order that appears in none of the positive or
            // negative groups adds 0, just like a tie.
            FormulaData ConM1A = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1.0, 0.0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1.0, 0.0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1.0, 0.0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1.0, 0.0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1.0, 0.0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1.0, 0.0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = (ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J);
            M1.Name = "M1";

            // -2 orders. A score of -1 or lower makes Total negative, which flips Val1 to Val7 to
            // the BrV levels.
            FormulaData ConM2A = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2.0, 0.0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = (ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F);
            M2.Name = "M2";

            // -3 orders, ten conditions summed into M3.
            FormulaData ConM3A = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3.0, 0.0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3.0, 0.0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3.0, 0.0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3.0, 0.0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3.0, 0.0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3.0, 0.0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3.0, 0.0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3.0, 0.0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3.0, 0.0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3.0, 0.0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = (ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J);
            M3.Name = "M3";

            // -4 orders, four conditions summed into M4.
            FormulaData ConM4A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = FormulaBase.IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = FormulaBase.IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4.0, 0.0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = (ConM4A + ConM4B + ConM4C + ConM4D);
            M4.Name = "M4";

            // -5 orders, six conditions summed into M5.
            FormulaData ConM5A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5.0, 0.0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5.0, 0.0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5.0, 0.0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5.0, 0.0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5.0, 0.0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5.0, 0.0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = (ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F);
            M5.Name = "M5";

            // -6 orders, seven conditions summed into M6.
            FormulaData ConM6A = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6.0, 0.0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6.0, 0.0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6.0, 0.0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6.0, 0.0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6.0, 0.0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6.0, 0.0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6.0, 0.0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = (ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G);
            M6.Name = "M6";

            // -7 orders, six conditions summed into M7.
            FormulaData ConM7A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7.0, 0.0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = FormulaBase.IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7.0, 0.0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = FormulaBase.IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7.0, 0.0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7.0, 0.0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7.0, 0.0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7.0, 0.0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = (ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F);
            M7.Name = "M7";

            // -8 orders, three conditions summed into M8.
            FormulaData ConM8A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8.0, 0.0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8.0, 0.0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8.0, 0.0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = (ConM8A + ConM8B + ConM8C);
            M8.Name = "M8";

            // Mirror of the 9-point group. Each is the fully falling order SenkouB > SenkouA >
            // Kijun > Tenkan > close with one adjacent pair swapped. ConM9A swaps Kijun and
            // SenkouA, ConM9B swaps Tenkan and Kijun, ConM9C swaps close and Tenkan, and ConM9D
            // swaps the two Senkou lines.
            FormulaData ConM9A = FormulaBase.IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9.0, 0.0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9.0, 0.0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9.0, 0.0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = FormulaBase.IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9.0, 0.0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = (ConM9A + ConM9B + ConM9C + ConM9D);
            M9.Name = "M9";

            // -10 only for the fully falling order SenkouB > SenkouA > Kijun > Tenkan > close.
            FormulaData M10 = FormulaBase.IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10.0, 0.0);
            M10.Name = "M10";

            // Adds every group, so Total is the score of whichever orders the bar satisfies.
            // Example: close 105, Tenkan 104, Kijun 102, SenkouA 100, SenkouB 98. That order is
            // spelled only in P10, so Total is 10. If any two lines are equal, Total is 0.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData RT = FormulaBase.REF(Total,1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Mean over 20 bars of the two-bar range. Example: highs 101 and 103 with lows 99 and
            // 100 give 103 − 99 = 4 for that bar.
            FormulaData AVTR = FormulaBase.MA((FormulaBase.HHV(this.H,2) - FormulaBase.LLV(this.L,2)),20);
            AVTR.Name = "AVTR";
            // Deviation over 20 bars of the same two-bar range. It sets the spacing between the
            // seven levels.
            FormulaData SD = FormulaBase.STD((FormulaBase.HHV(this.H,2) - FormulaBase.LLV(this.L,2)),20);
            SD.Name = "SD";
            // Long-side levels: each is the 20-bar highest value of the high minus AVTR, offset by
            // −3 to +3 SD. Example: H 100, AVTR 4, SD 1 gives inner values 93, 94, 95, 96, 97, 98
            // and 99 for BLV7 down to BLV1, before the highest-value step. With SD at least 0,
            // BLV1 ≥ BLV2 ≥ … ≥ BLV7 on every bar.
            FormulaData BLV7 = FormulaBase.HHV((this.H-AVTR-3*SD),20);
            BLV7.Name = "BLV7";
            // Short-side mirror: the 20-bar lowest value of the low plus AVTR, offset by +3 to −3
            // SD. Here the order runs the other way, BrV1 ≤ BrV2 ≤ … ≤ BrV7. Example: L 95, AVTR
            // 4, SD 1 gives inner values 102 for BrV7 and 96 for BrV1.
            FormulaData BrV7 = FormulaBase.LLV((this.L+AVTR+3*SD),20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = FormulaBase.HHV((this.H-AVTR-2*SD),20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = FormulaBase.LLV((this.L+AVTR+2*SD),20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = FormulaBase.HHV((this.H-AVTR-SD),20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = FormulaBase.LLV((this.L+AVTR+SD),20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = FormulaBase.HHV((this.H-AVTR),20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = FormulaBase.LLV((this.L+AVTR),20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = FormulaBase.HHV((this.H-AVTR+SD),20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = FormulaBase.LLV((this.L+AVTR-SD),20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = FormulaBase.HHV((this.H-AVTR+2*SD),20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = FormulaBase.LLV((this.L+AVTR-2*SD),20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = FormulaBase.HHV((this.H-AVTR+3*SD),20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = FormulaBase.LLV((this.L+AVTR-3*SD),20);
            BrV1.Name = "BrV1";
            // Total here is still the ordering score, because it is rebound only further down. A
            // score of 0 or more, including the all-ties case, takes the long-side levels. In that
            // case Val1 is the highest level and Val7 the lowest. A negative score takes the
            // short-side levels, which reverses that order.
            FormulaData Val7 = FormulaBase.IF((Total>=0),BLV7,BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = FormulaBase.IF((Total>=0),BLV6,BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = FormulaBase.IF((Total>=0),BLV5,BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = FormulaBase.IF((Total>=0),BLV4,BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = FormulaBase.IF((Total>=0),BLV3,BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = FormulaBase.IF((Total>=0),BLV2,BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = FormulaBase.IF((Total>=0),BLV1,BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // A condition of 1 fills on every bar. The six fills cover the gaps between
            // neighbouring levels, from Val1/Val2 to Val6/Val7. Each Brush string carries its own
            // fill colour.
            FormulaData bru_V1V2 = FILLRGN(1,Val1,Val2);
            bru_V1V2.SetAttrs("Brush#45FFD700");
            FormulaData bru_V2V3 = FILLRGN(1,Val2,Val3);
            bru_V2V3.SetAttrs("Brush#55ADFF2F");
            FormulaData bru_V3V4 = FILLRGN(1,Val3,Val4);
            bru_V3V4.SetAttrs("Brush#35008000");
            FormulaData bru_V4V5 = FILLRGN(1,Val4,Val5);
            bru_V4V5.SetAttrs("Brush#30FF0000");
            FormulaData bru_V5V6 = FILLRGN(1,Val5,Val6);
            bru_V5V6.SetAttrs("Brush#2000FFFF");
            FormulaData bru_V6V7 = FILLRGN(1,Val6,Val7);
            bru_V6V7.SetAttrs("Brush#30D3D3D3");
            // Text visibility is switched off for all seven levels. The levels and their fills are
            // still returned for drawing.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // DD is a three-bar average of the typical price from the previous bar. DD1 is one bar
            // further back. PLmx and PLmn bracket the two for the DALDARA 22 colouring.
            FormulaData DD = FormulaBase.REF(FormulaBase.MA(((this.H+this.L+this.C)/3),3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted back one more bar, so on each bar it holds the three-bar average that
            // ended two bars earlier.
            FormulaData DD1 = FormulaBase.REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Typical price averaged over 15 bars and shifted back one bar. It is only drawn and
            // takes no part in any colouring rule.
            FormulaData WD = FormulaBase.REF(FormulaBase.MA(((this.H+this.L+this.C)/3),15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = FormulaBase.MAX(DD,DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = FormulaBase.MIN(DD,DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // FRS fills between DD and DD1 on bars where DD is above DD1, FRR where it is below. A
            // bar with DD equal to DD1 gets neither fill.
            FormulaData FRS = FILLRGN((DD>DD1),DD,DD1);
            FRS.SetAttrs("Brush#5000FF00");
            FormulaData FRR = FILLRGN((DD<DD1),DD,DD1);
            FRR.SetAttrs("Brush#80008000");

            // Each oscillator is +DI minus −DI over 5·i bars, so DIOsc1 uses 5 bars and DIOsc20
            // uses 100. It is positive when +DI leads.
            FormulaData DIOsc1 = PDI(HIGH, LOW, CLOSE, 5)   - MDI(HIGH, LOW, CLOSE, 5);
            DIOsc1.Name = "DIOsc1";
            FormulaData DIOsc2 = PDI(HIGH, LOW, CLOSE, 10)  - MDI(HIGH, LOW, CLOSE, 10);
            DIOsc2.Name = "DIOsc2";
            FormulaData DIOsc3 = PDI(HIGH, LOW, CLOSE, 15)  - MDI(HIGH, LOW, CLOSE, 15);
            DIOsc3.Name = "DIOsc3";
            FormulaData DIOsc4 = PDI(HIGH, LOW, CLOSE, 20)  - MDI(HIGH, LOW, CLOSE, 20);
            DIOsc4.Name = "DIOsc4";
            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 25)  - MDI(HIGH, LOW, CLOSE, 25);
            DIOsc5.Name = "DIOsc5";
            FormulaData DIOsc6 = PDI(HIGH, LOW, CLOSE, 30)  - MDI(HIGH, LOW, CLOSE, 30);
            DIOsc6.Name = "DIOsc6";
            FormulaData DIOsc7 = PDI(HIGH, LOW, CLOSE, 35)  - MDI(HIGH, LOW, CLOSE, 35);
            DIOsc7.Name = "DIOsc7";
            FormulaData DIOsc8 = PDI(HIGH, LOW, CLOSE, 40)  - MDI(HIGH, LOW, CLOSE, 40);
            DIOsc8.Name = "DIOsc8";
            FormulaData DIOsc9 = PDI(HIGH, LOW, CLOSE, 45)  - MDI(HIGH, LOW, CLOSE, 45);
            DIOsc9.Name = "DIOsc9";
            FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 50)  - MDI(HIGH, LOW, CLOSE, 50);
            DIOsc10.Name = "DIOsc10";
            FormulaData DIOsc11 = PDI(HIGH, LOW, CLOSE, 55)  - MDI(HIGH, LOW, CLOSE, 55);
            DIOsc11.Name = "DIOsc11";
            FormulaData DIOsc12 = PDI(HIGH, LOW, CLOSE, 60)  - MDI(HIGH, LOW, CLOSE, 60);
            DIOsc12.Name = "DIOsc12";
            FormulaData DIOsc13 = PDI(HIGH, LOW, CLOSE, 65)  - MDI(HIGH, LOW, CLOSE, 65);
            DIOsc13.Name = "DIOsc13";
            FormulaData DIOsc14 = PDI(HIGH, LOW, CLOSE, 70)  - MDI(HIGH, LOW, CLOSE, 70);
            DIOsc14.Name = "DIOsc14";
            FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 75)  - MDI(HIGH, LOW, CLOSE, 75);
            DIOsc15.Name = "DIOsc15";
            FormulaData DIOsc16 = PDI(HIGH, LOW, CLOSE, 80)  - MDI(HIGH, LOW, CLOSE, 80);
            DIOsc16.Name = "DIOsc16";
            FormulaData DIOsc17 = PDI(HIGH, LOW, CLOSE, 85)  - MDI(HIGH, LOW, CLOSE, 85);
            DIOsc17.Name = "DIOsc17";
            FormulaData DIOsc18 = PDI(HIGH, LOW, CLOSE, 90)  - MDI(HIGH, LOW, CLOSE, 90);
            DIOsc18.Name = "DIOsc18";
            FormulaData DIOsc19 = PDI(HIGH, LOW, CLOSE, 95)  - MDI(HIGH, LOW, CLOSE, 95);
            DIOsc19.Name = "DIOsc19";
            FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 100)  - MDI(HIGH, LOW, CLOSE, 100);
            DIOsc20.Name = "DIOsc20";

            // A1 to A20 turn each oscillator into 1 or 0. Because the test is >=, a difference of
            // exactly zero counts as 1.
            FormulaData A1 = FormulaBase.IF(DIOsc1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = FormulaBase.IF(DIOsc2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = FormulaBase.IF(DIOsc3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = FormulaBase.IF(DIOsc4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = FormulaBase.IF(DIOsc5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = FormulaBase.IF(DIOsc6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = FormulaBase.IF(DIOsc7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = FormulaBase.IF(DIOsc8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = FormulaBase.IF(DIOsc9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = FormulaBase.IF(DIOsc10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = FormulaBase.IF(DIOsc11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = FormulaBase.IF(DIOsc12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = FormulaBase.IF(DIOsc13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = FormulaBase.IF(DIOsc14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = FormulaBase.IF(DIOsc15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = FormulaBase.IF(DIOsc16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = FormulaBase.IF(DIOsc17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = FormulaBase.IF(DIOsc18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = FormulaBase.IF(DIOsc19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = FormulaBase.IF(DIOsc20 >= 0, 1, 0);
            A20.Name = "A20";
            // Rebinding Total here does not change Val1 to Val7, which were already built from the
            // ranking score object. From this line on, Total is a count from 0 to 20 of the
            // oscillators whose +DI is at least −DI. DALDARA 1 colours bars by whether this count fell
            // against the prior bar.
            Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            // Example: if thirteen of A1 to A20 are 1, Total is 13. Both the DALDARA 1 tests and
            // the panel's Total line use this count.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = FormulaBase.MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are complementary. A close equal to the prior close counts as
            // up, and only a strictly lower close counts as down.
            FormulaData Closeup = CLOSE >= FormulaBase.REF(CLOSE,1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < FormulaBase.REF(CLOSE,1);
            CloseDn.Name = "CloseDn";
            // DALDARA selects the rule: 1 uses the fall or rise of the DI count, 2 to 21 use
            // oscillator A(DALDARA−1), 22 uses DD/DD1 and 23 uses Tenkan/Kijun. DALDARA 0 matches nothing
            // here or below, so no bar is coloured. Bars not selected get NaN, so they do not draw
            // in this series.
            FormulaData AA1 = FormulaBase.IF(DALDARA == 1 & Total < FormulaBase.REF(Total,1) & Closeup, STOCK, FormulaBase.IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, FormulaBase.IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same chain as AA1, but with CloseDn. AA1 to AA4 split the bars by A value (0 or 1)
            // and by close direction, so for DALDARA 2 to 21 a bar with defined inputs lands in
            // exactly one of the four. For DALDARA 1 the split uses whether the count fell against
            // the prior bar.
            FormulaData AA2 = FormulaBase.IF(DALDARA == 1 & Total < FormulaBase.REF(Total,1) & CloseDn, STOCK, FormulaBase.IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // With DALDARA 1, a DI count equal to the prior bar counts as bullish, because the test is
            // ">=".
            FormulaData AA3 = FormulaBase.IF(DALDARA == 1 & Total >= FormulaBase.REF(Total,1) & Closeup, STOCK, FormulaBase.IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, FormulaBase.IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Mirror of AA3 for down closes. Up-close series set a white brush, and down-close
            // series set a brush in their own colour.
            FormulaData AA4 = FormulaBase.IF(DALDARA == 1 & Total >= FormulaBase.REF(Total,1) & CloseDn, STOCK, FormulaBase.IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, FormulaBase.IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 groups: close below PLmn, close at or above PLmx, and close strictly between
            // the two. A close exactly equal to PLmn while PLmn is below PLmx matches none of the
            // three and stays uncoloured. The same happens when DD equals DD1 and the close equals
            // it.
            FormulaData AA5 = FormulaBase.IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); 
            // Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. An up close of 98 lands in AA5
            // and a down close of 98 in AA6. A close of 101 lands in AA7 or AA8, and a close of
            // 100 in AA9 or AA10, depending on direction.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = FormulaBase.IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); 
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = FormulaBase.IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); 
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = FormulaBase.IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); 
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Both tests are strict, so this middle band is empty whenever PLmn equals PLmx.
            FormulaData AA9 = FormulaBase.IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); 
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = FormulaBase.IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); 
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 groups: close below the lower of Tenkan and Kijun, close at or above the
            // higher, and close strictly between. The equality edge cases are the same as for DALDARA
            // 22.
            FormulaData AA11 = FormulaBase.IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); 
            // Example: Tenkan 105 and Kijun 102 give MnTK 102 and MxTK 105. An up close of 101
            // lands in AA11, a close of 106 in AA13 or AA14, and a close of 103 in AA15 or AA16.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = FormulaBase.IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); 
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = FormulaBase.IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); 
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = FormulaBase.IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); 
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Strict on both sides. When Tenkan equals Kijun, no close can fall in this band.
            FormulaData AA15 = FormulaBase.IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = FormulaBase.IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text visibility is switched off for all sixteen colouring series. Bars that are NaN
            // in a series simply draw nothing for it.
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
            // The package holds 39 series: five bands, seven levels, six level fills, DD, DD1, WD,
            // two DD fills and sixteen colouring series. Tenkan, Kijun, the ordering score and the
            // DI count feed these but are not returned themselves. Each fill sits right after the
            // levels it spans.
            return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,bru_V1V2,bru_V2V3,bru_V3V4,bru_V4V5,bru_V5V6,bru_V6V7,DD,DD1,WD,FRS,FRR,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }

        /// <summary>
        /// LongName returns a fixed string and Description an empty one; neither depends on the
        /// parameters or the data.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }
}

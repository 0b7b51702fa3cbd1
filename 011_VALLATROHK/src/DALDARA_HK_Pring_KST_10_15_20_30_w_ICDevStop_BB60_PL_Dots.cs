/*
 * Builds a price-chart overlay from bar data: deviation bands around a lagged typical-price
 * average, seven stop levels that switch sides with an ordering score, two short lagged averages
 * with fills between them, and price bars recolored by the DALDARA parameter. The constructor
 * registers the parameters, and Run computes every series from the data provider and returns the
 * drawable ones in a FormulaPackage. The ordering score Total ranks the close, Tenkan, Kijun,
 * SenkouA and SenkouB against each other. Total's sign decides whether the stop levels hang below
 * recent highs or sit above recent lows. DALDARA picks what colors the bars: the sign and slope of
 * a weighted KST sum, the close against the DD/DD1 zone, or the close against the Tenkan/Kijun
 * zone.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Chart indicator that draws deviation bands, trend-flipping volatility stop bands, short
    /// pivot averages and price bars colored by the DALDARA mode.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_10_15_20_30_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Fields named after the parameters registered in the constructor. Run reads BBN, PZ1,
        /// PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA, and compares them as doubles.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;

        /// <summary>
        /// DALDARA selects the bar-coloring mode: 1 uses KST, 2 the DD/DD1 zone and 3 the
        /// Tenkan/Kijun zone. Because each AA test is an exact equality on a double, 0 or any value
        /// other than 1, 2 or 3 (such as 1.5) leaves every AA series NaN, so no recolored bars
        /// appear.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each parameter by name with three numeric strings, which by their pattern read
        /// as default, lower limit and upper limit. Pz1 and Pz2 accept fractional values such as
        /// .8, and TenkanPeriod and KijunPeriod accept 0.
        /// </summary>
        public DALDARA_HK_Pring_KST_10_15_20_30_w_ICDevStop_BB60_PL_Dots()
            : base()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.None);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.None);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.None);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.None);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.None);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.None);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.None);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.None);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.None);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.None);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.None);
        }
        /// <summary>
        /// Assigns DP to DataProvider before any series is built, then derives everything from H,
        /// L, C, CLOSE and STOCK. Later series depend on earlier ones: Total feeds the stop levels,
        /// and KST, DD/DD1 and Tenkan/Kijun feed the bar colors. Any reordering must keep each
        /// series defined before its first use.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Initialization
            DataProvider = DP;

            // Calculation
            FormulaData MID = REF(MA(((H + L) + C) / 3, BBN), 1); MID.Name = "MID";
            // MID is the BBN-bar mean of the typical price (H+L+C)/3, taken one bar back, so the
            // current bar never moves its own centerline. With BBN = 60 it averages bars 1 through
            // 60 back.
            MID.SetAttrs("Width3,ColorBlue");

            // The inner band is MID plus or minus PZ1 population standard deviations of CLOSE over
            // BBN bars. The deviation uses the current bar while MID is lagged by one. For
            // example, MID 100, STDP 2 and PZ1 1 give HL 102 and LL 98.
            FormulaData HL = MID + (PZ1 * STDP(CLOSE, BBN)); HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - (PZ1 * STDP(CLOSE, BBN)); LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer band uses PZ2 in place of PZ1. With the same MID 100, STDP 2 and the
            // default PZ2 of 2, HL2 is 104 and LL2 is 96. The allowed ranges (PZ1 up to 3, PZ2
            // from 1.8) can overlap, so the outer pair is not forced outside the inner pair.
            FormulaData HL2 = MID + (PZ2 * STDP(CLOSE, BBN)); HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - (PZ2 * STDP(CLOSE, BBN)); LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Text display is turned off for the five band series, so only their lines are drawn.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // highest high of 110 and lowest low of 100 over the last 9 bars give 105. Kijun does
            // the same over KIJUNPERIOD bars.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0, Chikou is NaN on every bar. Otherwise it takes C shifted by a
            // negative KIJUNPERIOD.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // SenkouA is the Tenkan/Kijun midpoint as it stood KIJUNPERIOD bars earlier. For
            // example, Tenkan 105 and Kijun 101 give 103, which appears 26 bars later with the
            // defaults.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD bars (52 with the default
            // 26) and lags it by KIJUNPERIOD bars, like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK bound the zone between Tenkan and Kijun. DALDARA mode 3 uses this zone to
            // color bars.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // SMA1 through SMA5 are the five series ranked by the ordering terms below: close,
            // Tenkan, Kijun, SenkouA and SenkouB. Each Con term is a chain of four strict
            // comparisons that fixes one full ordering of the five series. It yields its score
            // when the chain holds and 0 otherwise.
            FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";

            // P10 scores 10 only for close > Tenkan > Kijun > SenkouA > SenkouB. For example, 105,
            // 104, 103, 102, 101 gives P10 = 10.
            FormulaData P10 = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 10, 0); P10.Name = "P10";

            FormulaData Con9A = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 9, 0); Con9A.Name = "Con9A";
            // Swapping only Tenkan and Kijun in that example (close 105, Kijun 104, Tenkan 103,
            // SenkouA 102, SenkouB 101) gives close > Kijun > Tenkan > SenkouA > SenkouB, which
            // Con9B scores 9.
            FormulaData Con9B = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 9, 0); Con9B.Name = "Con9B";
            FormulaData Con9C = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 9, 0); Con9C.Name = "Con9C";
            FormulaData Con9D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 9, 0); Con9D.Name = "Con9D";
            // Each P group sums the terms that share a score. Two different full orderings cannot
            // hold on the same bar, so a group's sum is its score or 0 unless one ordering is
            // listed twice.
            FormulaData P9 = (Con9A + Con9B + Con9C + Con9D); P9.Name = "P9";

            FormulaData Con8A = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 8, 0); Con8A.Name = "Con8A";
            FormulaData Con8B = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 8, 0); Con8B.Name = "Con8B";
            FormulaData Con8C = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 8, 0); Con8C.Name = "Con8C";
            FormulaData P8 = (Con8A + Con8B + Con8C); P8.Name = "P8";

            FormulaData Con7A = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 7, 0); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 7, 0); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 7, 0); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 7, 0); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 7, 0); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 7, 0); Con7F.Name = "Con7F";
            FormulaData P7 = (Con7A + Con7B + Con7C + Con7D + Con7E + Con7F); P7.Name = "P7";

            FormulaData Con6A = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 6, 0); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 6, 0); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 6, 0); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 6, 0); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 6, 0); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 6, 0); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 6, 0); Con6G.Name = "Con6G";
            FormulaData P6 = (Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G); P6.Name = "P6";

            FormulaData Con5A = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 5, 0); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 5, 0); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 5, 0); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 5, 0); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 5, 0); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 5, 0); Con5F.Name = "Con5F";
            FormulaData P5 = (Con5A + Con5B + Con5C + Con5D + Con5E + Con5F); P5.Name = "P5";

            FormulaData Con4A = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4)), 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 4, 0); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 4, 0); Con4D.Name = "Con4D";
            FormulaData P4 = (Con4A + Con4B + Con4C + Con4D); P4.Name = "P4";

            FormulaData Con3A = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), 3, 0); Con3A.Name = "Con3A";
            FormulaData Con3B = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 3, 0); Con3B.Name = "Con3B";
            FormulaData Con3C = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), 3, 0); Con3C.Name = "Con3C";
            FormulaData Con3D = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 3, 0); Con3D.Name = "Con3D";
            FormulaData Con3E = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 3, 0); Con3E.Name = "Con3E";
            FormulaData Con3F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2)), 3, 0); Con3F.Name = "Con3F";
            FormulaData Con3G = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 3, 0); Con3G.Name = "Con3G";
            FormulaData Con3H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 3, 0); Con3H.Name = "Con3H";
            FormulaData Con3I = IF(((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 3, 0); Con3I.Name = "Con3I";
            FormulaData Con3J = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 3, 0); Con3J.Name = "Con3J";
            FormulaData P3 = (Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J); P3.Name = "P3";

            FormulaData Con2A = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), 2, 0); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 2, 0); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 2, 0); Con2F.Name = "Con2F";
            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D + Con2E + Con2F); P2.Name = "P2";

            FormulaData Con1A = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), 1, 0); Con1B.Name = "Con1B";
            FormulaData Con1C = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), 1, 0); Con1C.Name = "Con1C";
            FormulaData Con1D = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 1, 0); Con1D.Name = "Con1D";
            FormulaData Con1E = IF(((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), 1, 0); Con1E.Name = "Con1E";
            FormulaData Con1F = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), 1, 0); Con1F.Name = "Con1F";
            FormulaData Con1G = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5)), 1, 0); Con1G.Name = "Con1G";
            FormulaData Con1H = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 1, 0); Con1H.Name = "Con1H";
            FormulaData Con1I = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 1, 0); Con1I.Name = "Con1I";
            FormulaData Con1J = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 1, 0); Con1J.Name = "Con1J";
            FormulaData P1 = (Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J); P1.Name = "P1";

            // The negative groups score orderings in which the close and Tenkan sit lower in the
            // ranking. M10 is the exact reverse of P10, scoring -10 for SenkouB > SenkouA > Kijun
            // > Tenkan > close.
            FormulaData ConM1A = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), -1, 0); ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -1, 0); ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), -1, 0); ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -1, 0); ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1)), -1, 0); ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -1, 0); ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -1, 0); ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -1, 0); ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), -1, 0); ConM1J.Name = "ConM1J";
            FormulaData M1 = (ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J);
            M1.Name = "M1";

            FormulaData ConM2A = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), -2, 0); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), -2, 0); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -2, 0); ConM2F.Name = "ConM2F";
            FormulaData M2 = (ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F);
            M2.Name = "M2";

            FormulaData ConM3A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4)), -3, 0); ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -3, 0); ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), -3, 0); ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -3, 0); ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -3, 0); ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), -3, 0); ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -3, 0); ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -3, 0); ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -3, 0); ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -3, 0); ConM3J.Name = "ConM3J";
            FormulaData M3 = (ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J);
            M3.Name = "M3";

            FormulaData ConM4A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2)), -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -4, 0); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -4, 0); ConM4D.Name = "ConM4D";
            FormulaData M4 = (ConM4A + ConM4B + ConM4C + ConM4D);
            M4.Name = "M4";

            FormulaData ConM5A = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -5, 0); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -5, 0); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), -5, 0); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -5, 0); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -5, 0); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -5, 0); ConM5F.Name = "ConM5F";
            FormulaData M5 = (ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F);
            M5.Name = "M5";

            FormulaData ConM6A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -6, 0); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), -6, 0); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -6, 0); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -6, 0); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -6, 0); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -6, 0); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -6, 0); ConM6G.Name = "ConM6G";
            FormulaData M6 = (ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G);
            M6.Name = "M6";

            FormulaData ConM7A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -7, 0); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -7, 0); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -7, 0); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -7, 0); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -7, 0); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -7, 0); ConM7F.Name = "ConM7F";
            FormulaData M7 = (ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F);
            M7.Name = "M7";

            FormulaData ConM8A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), -8, 0); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -8, 0); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -8, 0); ConM8C.Name = "ConM8C";
            FormulaData M8 = (ConM8A + ConM8B + ConM8C);
            M8.Name = "M8";

            FormulaData ConM9A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -9, 0); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -9, 0); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -9, 0); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -9, 0); ConM9D.Name = "ConM9D";
            FormulaData M9 = (ConM9A + ConM9B + ConM9C + ConM9D);
            M9.Name = "M9";

            FormulaData M10 = (IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -10, 0));
            M10.Name = "M10";

            // Total adds every positive and negative group. Any tie between two of the five series
            // fails a strict comparison and matches no term, and an ordering that no term lists
            // adds nothing. In either case Total is 0. The 105..101 example gives Total = 10, and
            // its reverse gives -10.
            FormulaData Total = (P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(Total, 1); RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // AVTR is the 20-bar mean of the two-bar range, the highest of the last two highs
            // minus the lowest of the last two lows. SD is the standard deviation of that same
            // range over 20 bars. Both feed every stop level below.
            FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20); SD.Name = "SD";
            // Each long-side level is the 20-bar highest of H minus an offset, and each short-side
            // level is the 20-bar lowest of L plus the same offset. Offsets run from AVTR+3SD
            // (level 7) down to AVTR-3SD (level 1). With AVTR 4 and SD 1 held steady and a 20-bar
            // high of 110, BLV7 to BLV1 are 103, 104, 105, 106, 107, 108 and 109.
            FormulaData BLV7 = HHV((H - (AVTR + 3 * SD)), 20); BLV7.Name = "BLV7";
            FormulaData BrV7 = LLV((L + (AVTR + 3 * SD)), 20); BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV((H - (AVTR + 2 * SD)), 20); BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV((L + (AVTR + 2 * SD)), 20); BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV((H - (AVTR + SD)), 20); BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV((L + (AVTR + SD)), 20); BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV((H - AVTR), 20); BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV((L + AVTR), 20); BrV4.Name = "BrV4";
            // Writing H - AVTR + SD here is the same as subtracting AVTR - SD, so levels 3 to 1
            // sit closer to the highs than level 4. The short side mirrors this with L + AVTR -
            // SD. If SD exceeds AVTR/3, level 1 crosses to the far side of price.
            FormulaData BLV3 = HHV((H - AVTR + SD), 20); BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV((L + AVTR - SD), 20); BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV((H - AVTR + 2 * SD), 20); BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV((L + AVTR - 2 * SD), 20); BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV((H - AVTR + 3 * SD), 20); BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV((L + AVTR - 3 * SD), 20); BrV1.Name = "BrV1";
            // Each Val line picks its long-side level when Total >= 0 and its short-side level
            // otherwise. A zero Total, from ties or unlisted orderings, therefore keeps the levels
            // under the highs. A change in Total's sign jumps all seven lines across price on the
            // same bar.
            FormulaData Val7 = IF((Total >= 0), BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF((Total >= 0), BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF((Total >= 0), BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF((Total >= 0), BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF((Total >= 0), BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF((Total >= 0), BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF((Total >= 0), BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
            // FILLRGN is given a constant condition of 1, so the six fills between adjacent Val
            // lines are drawn on every bar, on whichever side the lines currently sit.
            FormulaData G1 = FILLRGN(1, Val1, Val2); G1.SetAttrs("Brush#45FFD700");
            FormulaData G2 = FILLRGN(1, Val2, Val3); G2.SetAttrs("Brush#55ADFF2F");
            FormulaData G3 = FILLRGN(1, Val3, Val4); G3.SetAttrs("Brush#35008000");
            FormulaData G4 = FILLRGN(1, Val4, Val5); G4.SetAttrs("Brush#30FF0000");
            FormulaData G5 = FILLRGN(1, Val5, Val6); G5.SetAttrs("Brush#2000FFFF");
            FormulaData G6 = FILLRGN(1, Val6, Val7); G6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // DD is the 3-bar mean of the typical price, one bar back. DD1 is DD one further bar
            // back, so the two differ by the newest bar entering the average and the oldest
            // leaving it.
            FormulaData DD = REF(MA(((H + L) + C) / 3, 3), 1); DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same lagged typical-price mean over 15 bars. It is drawn as a line but
            // plays no part in any bar color.
            FormulaData WD = REF(MA(((H + L) + C) / 3, 15), 1); WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the zone between DD and DD1, which DALDARA mode 2 uses.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The two fills use opposite strict conditions, so a bar where DD equals DD1 gets
            // neither fill.
            FormulaData G01 = FILLRGN((DD > DD1), DD, DD1);
            G01.SetAttrs("Brush#5000FF00");
            FormulaData G02 = FILLRGN((DD < DD1), DD, DD1);
            G02.SetAttrs("Brush#80008000");

            // The four periods, smoothing lengths and weights are fixed here and are not
            // parameters. Weights 1, 2, 3 and 4 sum to 10, so dividing by 10 makes KST a weighted
            // average of the four smoothed ROR series, with the 30-bar term counting four times
            // the 10-bar one.
            double NN1 = 10, NN2 = 15, NN3 = 20, NN4 = 30;
            FormulaData KST = ((EMA(ROR(C, NN1), 10) * 1) + (EMA(ROR(C, NN2), 10) * 2) + (EMA(ROR(C, NN3), 15) * 3) + (EMA(ROR(C, NN4), 20) * 4)) / 10;
            KST.Name = "KST";
            // Con1/Con2 split KST by sign, with 0 counted as non-negative. Con3/Con4 split it by
            // direction against the previous bar.
            FormulaData Con1 = (KST >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (KST < 0); Con2.Name = "Con2";
            FormulaData Con3 = (KST > REF(KST, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (KST < REF(KST, 1)); Con4.Name = "Con4";
            // The four states combine sign and direction, so at most one is 1 on a bar. If KST
            // equals its previous value, neither Con3 nor Con4 holds, all four are 0, and mode 1
            // draws no recolored bar there.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs(" Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs(" Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs(" Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs(" Width2,ColorDarkRed");

            // Closeup counts an unchanged close as up, so every bar with a prior close falls into
            // exactly one of Closeup or CloseDn.
            FormulaData Closeup = (CLOSE >= (REF(CLOSE, 1))); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < (REF(CLOSE, 1))); CloseDn.Name = "CloseDn";

            // Mode 1 gives eight bar styles: one color per KST state, with a white fill on up
            // closes and a solid fill on down closes. Each AA series holds STOCK where its
            // condition holds and NaN elsewhere, so each bar appears in at most one mode-1 series.
            FormulaData AA1 = IF(((DALDARA == 1) & (BullFall == 1) & Closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA2 = IF(((DALDARA == 1) & (BullFall == 1) & CloseDn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA3 = IF(((DALDARA == 1) & (BullRise == 1) & Closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA4 = IF(((DALDARA == 1) & (BullRise == 1) & CloseDn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData AA5 = IF(((DALDARA == 1) & (BearFall == 1) & Closeup), STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = IF(((DALDARA == 1) & (BearFall == 1) & CloseDn), STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7 = IF(((DALDARA == 1) & (BearRise == 1) & Closeup), STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF(((DALDARA == 1) & (BearRise == 1) & CloseDn), STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Mode 2: below PLmn is red, at or above PLmx is blue, and between them (or on
            // PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF(((DALDARA == 2) & (CLOSE < PLmn) & Closeup), STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With PLmn 99 and PLmx 101, a close of 98 is red, 99 or 100 is gold, and 101 or more
            // is blue. When DD equals DD1 the gold range is empty, and each close is either red or
            // blue.
            FormulaData AA10 = IF(((DALDARA == 2) & (CLOSE < PLmn) & CloseDn), STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA11 = IF(((DALDARA == 2) & (CLOSE >= PLmx) & Closeup), STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(((DALDARA == 2) & (CLOSE >= PLmx) & CloseDn), STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA13 = IF(((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 uses the same three-way split against the Tenkan/Kijun zone, with the same
            // gold case at MnTK.
            FormulaData AA15 = IF(((DALDARA == 3) & (CLOSE < MnTK) & Closeup), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF(((DALDARA == 3) & (CLOSE < MnTK) & CloseDn), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With Tenkan 104 and Kijun 102, MnTK is 102 and MxTK is 104. A close of 101 is red,
            // 102 or 103 is gold, and 104 or above is blue. As in mode 2, the up/down close picks
            // a white or solid fill.
            FormulaData AA17 = IF(((DALDARA == 3) & (CLOSE >= MxTK) & Closeup), STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF(((DALDARA == 3) & (CLOSE >= MxTK) & CloseDn), STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA19 = IF(((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup), STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF(((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn), STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is turned off for all twenty colored-bar series, so they draw only as
            // bars.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false); SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);

            // Only the series listed here are returned for drawing. The Ichimoku lines, the
            // ordering score and KST reach the chart only through the stop levels and bar colors
            // they drive. The position of each series in this array is its order in the package.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1,
                G1, G2, G3, G4, G5, G6, DD, DD1, WD, G01, G02, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
                AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }

        /// <summary>
        /// LongName gives the indicator's display name.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// Description returns fixed text: a Price formula that chooses a price field by Type1 from
        /// 1 to 8, followed by a list of N1/N2/N3 combinations such as 5/17/5, which matches the
        /// constructor defaults. Run does not evaluate this text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}

/*
 * Builds a price-chart overlay from one data provider in a single pass over whole series. It draws
 * lagged deviation bands around a smoothed typical price, seven stop levels with fills between
 * them, fills between two short lagged averages, and recoloured candles. A score from the order of
 * the close, Tenkan, Kijun and the two Senkou lines decides which side of price the stop levels
 * sit on. The close's position against its 50 and 200 bar averages then drives candle schemes 1
 * and 2, while schemes 3 and 4 compare the close with the short averages or with Tenkan and Kijun.
 * The constructor's parameters set band widths, periods and which candle scheme draws, and only
 * the series placed in the returned package are drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This formula draws lagged deviation bands, graded stop zones chosen by the ordering score,
    /// short-average fills, and candles coloured by one of four schemes picked with DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_TADP_C_50_200_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These fields take the values of the parameters of the same names declared in the
        /// constructor. Their defaults are BBN 60, Pz1 1, Pz2 2, Tenkan 9, Kijun 26, Chikou_Plt 0
        /// and DALDARA 1.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the population standard deviation of the close for the inner pair HL and
        /// LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2; with the defaults 1 and 2, the outer bands
        /// sit twice as far from MID as the inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Bar count for the high/low midpoint that gives Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Bar count for Kijun. It also sets how far back both Senkou lines are referred, and,
        /// doubled, the window of SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero leaves Chikou as NaN on every bar; any other value fills it from the close referred
        /// by minus KIJUNPERIOD bars.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares this with exact equality against 1 to 4, so a fractional value such as 1.5
        /// matches no scheme and no custom candle draws.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven user parameters; each call's first argument is the display name
        /// matching a field above and the second is its default.
        /// </summary>
        public DALDARA_HK_TADP_C_50_200_w_ICDevStop_BB60_PL_Dots()
        {
            // BBN is the window shared by the average behind MID and by STDP, so changing it moves
            // all four deviation bands at once.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Standard);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Standard);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Standard);

            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
            // DALDARA picks the candle colouring scheme: 1 uses the sign of Total, 2 the 50/200 state,
            // 3 the PL lines, and 4 Tenkan/Kijun. Any other value draws no custom candles.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Standard);
        }

        /// <summary>
        /// Builds every series from the provider and returns the ones to draw. Later blocks read
        /// earlier series, so a block must stay after the series it uses, as Val1 to Val7 must stay
        /// before Total is reassigned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series below is read.
            DataProvider = DP;
            #region Formula
            // MID averages the typical price (H+L+C)/3 over BBN bars and takes the previous bar's
            // value, so the current bar does not move its own centre line. Example: with BBN 3 and
            // typical prices 10, 11 and 12 on the three bars before today, MID today is 11.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not lagged, so each band combines the previous bar's centre
            // with the current bar's STDP of the close. Example: MID 100, STDP 2 and PZ1 1 give HL
            // 102 and LL 98; with PZ2 2 the outer pair is 104 and 96.
            var HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Turns off the text display for the five deviation lines.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
            // Kijun below does the same over KIJUNPERIOD bars.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is a plain double, so this choice is made once for the whole series, not
            // bar by bar.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Both Senkou lines are referred KIJUNPERIOD bars back, so each bar holds a value
            // computed that many bars earlier. SenkouB's own window is 2 * KIJUNPERIOD, which is
            // 52 bars with the default Kijun period of 26.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the region between Tenkan and Kijun that candle scheme 4 tests;
            // when the two lines are equal the region has no width.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // SMA1 to SMA5 are the five series whose order is scored: close, Tenkan, Kijun,
            // SenkouA and SenkouB.
            var SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";

            // Each test joins four strict comparisons, which fixes one complete order of the five
            // series. It yields its value when that order holds and 0 otherwise. A tie between any
            // two series fails a strict comparison, so every test gives 0 on that bar. P10 is the
            // order close > Tenkan > Kijun > SenkouA > SenkouB.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

            // The groups P9 down to P1 add up the tests that share one value. Only one complete
            // order can hold on a bar, so at most one distinct order test fires. Example: close
            // 105, Tenkan 104, Kijun 102, SenkouB 101 and SenkouA 100 meet only Con9A, so P9 is 9.
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            // The groups differ in size; P8 sums three tests and P6 seven, so the values are not
            // spread evenly over the possible orders.
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";

            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";

            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            // P3 gathers ten orders, the largest groups here together with P1, M1 and M3.
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            // The negative groups M1 to M10 score other orders with values -1 to -10. ConM9D is
            // the exact reverse of Con9A, and M10 below is the exact reverse of P10, with SenkouB
            // highest and the close lowest.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";

            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";

            // When one test fires, Total equals that test's value between -10 and 10. An order
            // that none of the tests lists, or a bar with a tie, leaves it at 0.
            var ratingsum = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            var Total = ratingsum; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");

            // AVTR is the 20-bar mean of the two-bar range, the highest high of the last two bars
            // minus their lowest low. SD is the 20-bar standard deviation of that same range.
            // Example: highs 12 and 11 with lows 9 and 10 give a two-bar range of 3.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // Each bull level is the 20-bar highest of the high minus AVTR plus a multiple of SD,
            // from -3 for BLV7 up to +3 for BLV1. SD is never negative, so adding more of it on
            // every bar cannot lower the maximum, and BLV1 >= BLV2 >= ... >= BLV7 on every bar.
            // Example with AVTR 4 and SD 1 held flat and a 20-bar high of 110: BLV4 is 106, BLV1
            // is 109 and BLV7 is 103.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            // The bear levels mirror this from the lows: the 20-bar lowest of the low plus AVTR
            // plus a multiple of SD, so BrV7 is highest and BrV1 lowest. Example with AVTR 4 and
            // SD 1 held flat and a 20-bar low of 90: BrV4 is 94, BrV7 is 97 and BrV1 is 91.
            var BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            var BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            var BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name = "BrV5";
            var BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";
            var BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name = "BrV3";
            var BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";

            // Total >= 0 takes the bull level, so a tied or unlisted order, which scores 0, puts
            // all seven levels on the bull side. On both sides Val1 is the level shifted 3 SD
            // toward price and Val7 the one shifted 3 SD away from it.
            var Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            var Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            var Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");

            // The six fills cover the gaps between neighbouring Val levels, from Val1 to Val2 in
            // BAND7 down to Val6 to Val7 in BAND2, and the first argument 1 fills on every bar.
            // When Total changes sign, all levels and fills jump to the other side on the same
            // bar.
            var BAND7 = FILLRGN(1, Val1, Val2); BAND7.SetAttrs("Brush#45FFD700");
            var BAND6 = FILLRGN(1, Val2, Val3); BAND6.SetAttrs("Brush#55ADFF2F");
            var BAND5 = FILLRGN(1, Val3, Val4); BAND5.SetAttrs("Brush#35008000");
            var BAND4 = FILLRGN(1, Val4, Val5); BAND4.SetAttrs("Brush#30FF0000");
            var BAND3 = FILLRGN(1, Val5, Val6); BAND3.SetAttrs("Brush#2000FFFF");
            var BAND2 = FILLRGN(1, Val6, Val7); BAND2.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);


            //PL
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is the previous bar's 3-bar average of the typical price, and DD1 takes DD one
            // bar further back, so DD1 is two bars old. WD is the previous bar's 15-bar average of
            // the typical price.
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of the two short lines, the edges that candle
            // scheme 3 tests.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);


            // BAND1 fills between DD and DD1 when DD is above, and BAND0 when DD is below; on a
            // bar where the two are equal, neither fill draws.
            var BAND1 = FILLRGN((DD > DD1), DD, DD1); BAND1.SetAttrs("Brush#5000FF00");
            var BAND0 = FILLRGN((DD < DD1), DD, DD1); BAND0.SetAttrs("Brush#80008000");



            // ML1 and ML2 average the close over 50 and 200 bars for the six states below.
            var ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200); ML2.Name = "ML2";

            // The six states exclude each other: each fixes whether ML1 is above or below ML2 and
            // where the close sits, so on any bar at most one is non-zero. A close equal to either
            // average, or ML1 equal to ML2, fails every strict test and leaves all six at 0.
            // Example: ML1 95, ML2 100 and close 98 give RecP 1.
            var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Total is reassigned here. From this point it holds the 50/200 state, from -3 to 3,
            // and no longer the ordering score. The DALDARA == 1 candles below read this value, while
            // Val1 to Val7 above were built from the ordering score.
            Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            // Example: with ML1 105 and ML2 100, a close of 108 gives BullP 3 and Total 3, while a
            // close of 102 gives WarnP -1 and Total -1.
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            //custom candles
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // Closeup and CloseDn split on the previous close, and an unchanged close counts as
            // up.
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Each candle series draws only when DALDARA equals its scheme number, and is NaN
            // otherwise. DALDARA = 0 draws no custom candles. Within one scheme the up and down pairs
            // are exclusive, because Closeup and CloseDn are.
            var AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Scheme 1 reads the 50/200 state, so a Total of 0 from a tie counts with the positive
            // states and draws blue. Up closes get a white brush and down closes a brush of the
            // outline colour, and the other schemes follow the same pattern.
            var AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Scheme 2 gives each of the six states its own colour; on a bar where all six are 0,
            // no scheme 2 candle draws.
            var AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            var AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            var AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            var AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            var AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            var AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            var AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Scheme 3 compares the close with the lagged PL lines. A close exactly on
            // PLmn, below PLmx, is gold. A close exactly at PLmx falls in AA19 or AA20.
            var AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // PLmx and PLmn come from averages lagged one and two bars, so the close is compared
            // with values that exclude the current bar.
            var AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Scheme 4 repeats the scheme 3 tests against MnTK and MxTK, which do include the
            // current bar. When Tenkan equals Kijun the gold pair cannot fire, so each candle is
            // red or blue. Example: with Tenkan 100 and Kijun 104, a close of 102 is gold and a
            // close of 104 is blue.
            var AA23 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA24 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA25 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA26 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA27 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA28 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the text of the candle series, as for the lines above.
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
            #endregion

            // Only the series listed here are drawn, in this order. Tenkan, Kijun, the Senkou
            // lines, MnTK, MxTK, ML1, ML2 and both forms of Total feed the calculations without
            // appearing in the package.
            return new FormulaPackage(new FormulaData[] {
                MID,                HL,                 LL,                 HL2,                LL2,
                Val7,               Val6,               Val5,               Val4,               Val3,               Val2,                   Val1,               BAND7,              BAND6,              BAND5,              BAND4,              BAND3,              BAND2,
                DD,                 DD1,                WD,                 BAND1,              BAND0,
                AA1,                AA2,                AA3,                AA4,                AA5,                AA6,                    AA7,                AA8,                AA9,                AA10,               AA11,               AA12,               AA13,
                AA14,               AA15,               AA16,               AA17,               AA18,               AA19,                   AA20,               AA21,               AA22,               AA23,               AA24,               AA25,               AA26,               AA27,               AA28
                }, "");
        }

        /// <summary>
        /// Returns fixed text for the formula's long name.
        /// </summary>
        public override string LongName => "Bands";
        /// <summary>
        /// The returned text is a constant: a price formula keyed on Type1 and a list of number
        /// combinations, which Run does not read.
        /// </summary>
        public override string Description =>
            "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\n" +
            "Possible combos:\n" +
            "5/17/5_\n" +
            "5/35/5\n" +
            "_10/70/10_\n" +
            "4/34/4_\n" +
            "25/85/25\n" +
            "_25/175/25";
    }
}

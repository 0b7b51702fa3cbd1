/*
 * Turns a series of price bars into a chart overlay: bands around the prior bar's typical-price
 * average, seven stepped stop levels with shaded gaps between them, a shaded pair of short
 * typical-price averages, and bar painting chosen by the DALDARA field. Run is the single entry
 * point; it stores the data provider and then builds each series from earlier ones, so the order
 * of the statements is the path the data takes. The stop levels switch sides on a score that ranks
 * the close against Tenkan, Kijun and the two Senkou lines. The paint modes read one of three
 * things: the slopes of twenty EMAs, two short averages of typical price, or Tenkan and Kijun. The
 * seven double fields supply lookbacks, multipliers and the paint mode, and the shown code only
 * reads them, inside Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase {
        /// <summary>
        /// Lookback in bars for both the MID average and the population standard deviation of
        /// closes that sets the band width; the default is 60.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on that deviation for the inner HL/LL pair; with MID at 100 and STDP at 2,
        /// the default of 1 puts HL at 102 and LL at 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the HL2/LL2 pair; the same numbers with the default of 2 give 104 and 96.
        /// The allowed ranges overlap, so PZ2 can be set below PZ1, and then HL2/LL2 sit inside
        /// HL/LL.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for Tenkan, the midpoint of the highest high and the lowest low over that many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It also sets how far back both Senkou lines are read and half the
        /// window of SenkouB, so the default of 26 makes SenkouB a 52-bar midpoint taken from 26
        /// bars ago.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Every paint series compares this value with an exact whole number, so a fractional
        /// setting such as 2.5 matches no mode and no bar is painted.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_MINOZO_Slope_3_Thru_60_ICDevStop_BB60_PL_Dots() {
            // Each AddParam gives a name, a default, a minimum and a maximum, in that order. DALDARA
            // runs from 0 to 23: 1 to 21 select a slope rule, 22 selects pivot position and 23
            // selects Tenkan/Kijun position. The default of 0 matches no rule, so no bars are
            // painted.
            AddParam("BBN", "60", "10", "100");
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "2", "0", "23");
        }

        /// <summary>
        /// Later statements read series built by earlier ones, so a series must be assigned before
        /// anything uses it. Total is reassigned part way down, and each line sees whichever value
        /// was assigned above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Stored first so that the price series and helpers used below work on the data passed
            // to this call.
            DataProvider = DP;

            // The BBN-bar mean of typical price (H+L+C)/3 is shifted one bar back, so the current
            // bar's prices never move the centre line. With the default of 60, MID is the mean of
            // the 60 typical prices ending at the previous bar.
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted, so the width comes from the BBN closes ending at
            // the current bar while the centre ends one bar earlier.
            var HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // Built in the same way with PZ2, so the distance of HL2 from MID over the distance of
            // HL from MID is PZ2/PZ1 on every bar.
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // Text display is turned off for the five band series; they are still listed in the
            // returned package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // With highs over the window peaking at 110 and lows bottoming at 100, Tenkan is (110
            // + 100) / 2 = 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // A positive REF offset reads the value from that many bars earlier, so on each bar
            // SenkouA is the average of Tenkan and Kijun as it stood KIJUNPERIOD bars ago.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // The window is doubled before the shift, so with a KIJUNPERIOD of 26 this is the
            // midpoint of the 52 bars that ended 26 bars ago.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the gap between Tenkan and Kijun for the DALDARA 23 bar colouring.
            // BLTK and BRTK are built but feed nothing.
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // The five series ranked below are, in this order, the close (SMA1), Tenkan (SMA2),
            // Kijun (SMA3), SenkouA (SMA4) and SenkouB (SMA5).
            var SMA1 = CLOSE; SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";
            // Each Con term tests one complete strict ordering of the five series, listed from
            // highest to lowest, and yields its score or 0. Because every term is a full ordering,
            // two different terms can never both hold on the same bar. P10 needs the close above
            // Tenkan above Kijun above SenkouA above SenkouB.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            // Close at 105, Kijun at 104, Tenkan at 103, SenkouA at 102 and SenkouB at 101 matches
            // Con9B, so P9 is 9 and every other group is 0.
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D";
            // Each group sum is its score when one of its terms holds and 0 otherwise; the same
            // pattern repeats for every group down to M10.
            var P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); Con3J.Name = "Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
            // The negative groups use the same kind of terms with negative scores. For example,
            // ConM9D lists the five series in the exact reverse of Con9A and scores -9 where Con9A
            // scores 9.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
            // The exact reverse of P10: SenkouB highest and the close lowest scores -10.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10";
            // Total adds all twenty group sums. A tie between any two of the five series fails
            // every strict comparison chain and leaves Total at 0, and so does an ordering that no
            // term lists.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");
            // The two-bar range is the highest high of this bar and the previous one minus their
            // lowest low. AVTR averages it over 20 bars, and SD is the standard deviation of the
            // same range over the same 20 bars.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // Each long level takes the high minus AVTR, shifts it by a multiple of SD running
            // from -3 for BLV7 to +3 for BLV1, and keeps the highest result of the last 20 bars.
            // With H at 110, AVTR at 4 and SD at 1, that bar offers 103 to BLV7, 106 to BLV4 and
            // 109 to BLV1. SD cannot be negative, so BLV7 never exceeds BLV1.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            // The short levels mirror this from the lows: the low plus AVTR, shifted by +3 SD for
            // BrV7 down to -3 SD for BrV1, keeping the lowest result of 20 bars. That makes BrV7
            // the highest of the short levels and BrV1 the lowest.
            var BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            var BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            var BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name = "BrV5";
            // BLV4 and BrV4 carry no SD term, so they sit in the middle of their seven levels.
            var BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";
            var BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name = "BrV3";
            var BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";
            // Every Val line picks a level set on each bar from the ranking score. A Total of 0 or
            // more takes the long levels and a negative Total takes the short ones, so all seven
            // lines jump together on the bar where the sign changes. A tie or an unlisted ordering
            // gives 0 and therefore takes the long side.
            var Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            var Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            var Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
            // A condition of 1 holds on every bar, so each of the six gaps between neighbouring
            // Val lines is shaded throughout, each with its own brush. The shading follows the
            // lines when they switch sides.
            var F20 = FILLRGN(1, Val1, Val2); F20.SetAttrs("Brush#45FFD700");
            var F30 = FILLRGN(1, Val2, Val3); F30.SetAttrs("Brush#55ADFF2F");
            var F40 = FILLRGN(1, Val3, Val4); F40.SetAttrs("Brush#35008000");
            var F50 = FILLRGN(1, Val4, Val5); F50.SetAttrs("Brush#30FF0000");
            var F60 = FILLRGN(1, Val5, Val6); F60.SetAttrs("Brush#2000FFFF");
            var F70 = FILLRGN(1, Val6, Val7); F70.SetAttrs("Brush#30D3D3D3");
            // Text display is off for the seven level lines; they and their fills are still
            // returned.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // DD is the 3-bar mean of typical price as it stood at the previous bar. DD1 is the
            // same value one bar earlier, so the pair covers the averages ending one and two bars
            // back.
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar counterpart, also shifted one bar back; only DD and DD1 feed the
            // paint rules.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // Sorts DD and DD1 for the DALDARA 22 tests: with DD at 99 and DD1 at 101, PLmx is 101
            // and PLmn is 99, whichever of the two is larger.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // One brush shades between DD and DD1 while the short average is rising and the other
            // while it is falling. On a bar where DD equals DD1 neither condition holds and no
            // shading is drawn.
            var P32 = FILLRGN(DD > DD1, DD, DD1); P32.SetAttrs("Brush#5000FF00");
            var P33 = FILLRGN(DD < DD1, DD, DD1); P33.SetAttrs("Brush#80008000");
            // Twenty EMAs of the close with periods from 3 to 60 in steps of 3, each paired with
            // its ROR over 2 bars; only the sign of each ROR is used below.
            var EMA1 = EMA(C, 3); EMA1.Name = "EMA1";
            var SLOPE1 = ROR(EMA1, 2); SLOPE1.Name = "SLOPE1";
            var EMA2 = EMA(C, 6); EMA2.Name = "EMA2";
            var SLOPE2 = ROR(EMA2, 2); SLOPE2.Name = "SLOPE2";
            var EMA3 = EMA(C, 9); EMA3.Name = "EMA3";
            var SLOPE3 = ROR(EMA3, 2); SLOPE3.Name = "SLOPE3";
            var EMA4 = EMA(C, 12); EMA4.Name = "EMA4";
            var SLOPE4 = ROR(EMA4, 2); SLOPE4.Name = "SLOPE4";
            var EMA5 = EMA(C, 15); EMA5.Name = "EMA5";
            var SLOPE5 = ROR(EMA5, 2); SLOPE5.Name = "SLOPE5";
            var EMA6 = EMA(C, 18); EMA6.Name = "EMA6";
            var SLOPE6 = ROR(EMA6, 2); SLOPE6.Name = "SLOPE6";
            var EMA7 = EMA(C, 21); EMA7.Name = "EMA7";
            var SLOPE7 = ROR(EMA7, 2); SLOPE7.Name = "SLOPE7";
            var EMA8 = EMA(C, 24); EMA8.Name = "EMA8";
            var SLOPE8 = ROR(EMA8, 2); SLOPE8.Name = "SLOPE8";
            var EMA9 = EMA(C, 27); EMA9.Name = "EMA9";
            var SLOPE9 = ROR(EMA9, 2); SLOPE9.Name = "SLOPE9";
            var EMA10 = EMA(C, 30); EMA10.Name = "EMA10";
            var SLOPE10 = ROR(EMA10, 2); SLOPE10.Name = "SLOPE10";
            var EMA11 = EMA(C, 33); EMA11.Name = "EMA11";
            var SLOPE11 = ROR(EMA11, 2); SLOPE11.Name = "SLOPE11";
            var EMA12 = EMA(C, 36); EMA12.Name = "EMA12";
            var SLOPE12 = ROR(EMA12, 2); SLOPE12.Name = "SLOPE12";
            var EMA13 = EMA(C, 39); EMA13.Name = "EMA13";
            var SLOPE13 = ROR(EMA13, 2); SLOPE13.Name = "SLOPE13";
            var EMA14 = EMA(C, 42); EMA14.Name = "EMA14";
            var SLOPE14 = ROR(EMA14, 2); SLOPE14.Name = "SLOPE14";
            var EMA15 = EMA(C, 45); EMA15.Name = "EMA15";
            var SLOPE15 = ROR(EMA15, 2); SLOPE15.Name = "SLOPE15";
            var EMA16 = EMA(C, 48); EMA16.Name = "EMA16";
            var SLOPE16 = ROR(EMA16, 2); SLOPE16.Name = "SLOPE16";
            var EMA17 = EMA(C, 51); EMA17.Name = "EMA17";
            var SLOPE17 = ROR(EMA17, 2); SLOPE17.Name = "SLOPE17";
            var EMA18 = EMA(C, 54); EMA18.Name = "EMA18";
            var SLOPE18 = ROR(EMA18, 2); SLOPE18.Name = "SLOPE18";
            var EMA19 = EMA(C, 57); EMA19.Name = "EMA19";
            var SLOPE19 = ROR(EMA19, 2); SLOPE19.Name = "SLOPE19";
            var EMA20 = EMA(C, 60); EMA20.Name = "EMA20";
            var SLOPE20 = ROR(EMA20, 2); SLOPE20.Name = "SLOPE20";
            // A zero ROR scores 1, so a flat average counts as rising. The series are named A1 to
            // A20, not after the Sc variables.
            var Sc1 = IF(SLOPE1 >= 0, 1, 0); Sc1.Name = "A1";
            var Sc2 = IF(SLOPE2 >= 0, 1, 0); Sc2.Name = "A2";
            var Sc3 = IF(SLOPE3 >= 0, 1, 0); Sc3.Name = "A3";
            var Sc4 = IF(SLOPE4 >= 0, 1, 0); Sc4.Name = "A4";
            var Sc5 = IF(SLOPE5 >= 0, 1, 0); Sc5.Name = "A5";
            var Sc6 = IF(SLOPE6 >= 0, 1, 0); Sc6.Name = "A6";
            var Sc7 = IF(SLOPE7 >= 0, 1, 0); Sc7.Name = "A7";
            var Sc8 = IF(SLOPE8 >= 0, 1, 0); Sc8.Name = "A8";
            var Sc9 = IF(SLOPE9 >= 0, 1, 0); Sc9.Name = "A9";
            var Sc10 = IF(SLOPE10 >= 0, 1, 0); Sc10.Name = "A10";
            var Sc11 = IF(SLOPE11 >= 0, 1, 0); Sc11.Name = "A11";
            var Sc12 = IF(SLOPE12 >= 0, 1, 0); Sc12.Name = "A12";
            var Sc13 = IF(SLOPE13 >= 0, 1, 0); Sc13.Name = "A13";
            var Sc14 = IF(SLOPE14 >= 0, 1, 0); Sc14.Name = "A14";
            var Sc15 = IF(SLOPE15 >= 0, 1, 0); Sc15.Name = "A15";
            var Sc16 = IF(SLOPE16 >= 0, 1, 0); Sc16.Name = "A16";
            var Sc17 = IF(SLOPE17 >= 0, 1, 0); Sc17.Name = "A17";
            var Sc18 = IF(SLOPE18 >= 0, 1, 0); Sc18.Name = "A18";
            var Sc19 = IF(SLOPE19 >= 0, 1, 0); Sc19.Name = "A19";
            var Sc20 = IF(SLOPE20 >= 0, 1, 0); Sc20.Name = "A20";
            // Total is reassigned here, so the cloud stop zones above keep the ordering score
            // while the DALDARA 1 bar colouring below uses this count of rising averages. The count
            // runs from 0 to 20, one point for each EMA whose two-bar rate of change is zero or
            // above. For example, 13 rising averages give Total = 13.
            Total = Sc1 + Sc2 + Sc3 + Sc4 + Sc5 + Sc6 + Sc7 + Sc8 + Sc9 + Sc10 + Sc11 + Sc12 + Sc13 + Sc14 + Sc15 + Sc16 + Sc17 + Sc18 + Sc19 + Sc20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // An unchanged close falls into Closeup, so for any bar where both closes are numbers,
            // exactly one of the two holds.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // DALDARA 1 compares the slope count Total with its value one bar earlier; DALDARA 2 to 21
            // test a single average, so DALDARA n reads Sc(n-1). For example, DALDARA 2 tests Sc1, the
            // 3-bar EMA, and DALDARA 21 tests Sc20, the 60-bar EMA. Any DALDARA outside 1 to 21 leaves all
            // four of these series NaN, so no bar is painted by them.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & Sc1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & Sc2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & Sc3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & Sc4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & Sc5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & Sc6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & Sc7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & Sc8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & Sc9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & Sc10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & Sc11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & Sc12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & Sc13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & Sc14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & Sc15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & Sc16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & Sc17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & Sc18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & Sc19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & Sc20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // With DALDARA at 5, Sc4 at 0 (the 12-bar EMA falling) on a close of 48 after 49 lands
            // here.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & Sc1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & Sc2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & Sc3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & Sc4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & Sc5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & Sc6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & Sc7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & Sc8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & Sc9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & Sc10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & Sc11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & Sc12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & Sc13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & Sc14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & Sc15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & Sc16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & Sc17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & Sc18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & Sc19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & Sc20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirrors AA1 with Sc equal to 1; for DALDARA 1 an unchanged Total counts here,
            // because the test is >=.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & Sc1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & Sc2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & Sc3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & Sc4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & Sc5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & Sc6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & Sc7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & Sc8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & Sc9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & Sc10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & Sc11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & Sc12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & Sc13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & Sc14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & Sc15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & Sc16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & Sc17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & Sc18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & Sc19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & Sc20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Rising or unchanged state on a down close is filled solid blue.
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & Sc1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & Sc2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & Sc3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & Sc4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & Sc5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & Sc6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & Sc7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & Sc8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & Sc9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & Sc10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & Sc11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & Sc12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & Sc13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & Sc14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & Sc15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & Sc16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & Sc17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & Sc18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & Sc19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & Sc20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 paints by where the close sits against the last two 3-bar pivot values. A
            // close exactly on PLmn, below PLmx, is gold. A close at or above PLmx counts as above
            // the band.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx, no close can satisfy both tests, and every bar
            // is red or blue.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 does the same against Tenkan and Kijun. A close exactly on MnTK,
            // below MxTK, is gold. When Tenkan equals Kijun, the middle band is empty.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is off for all sixteen paint series; they still go into the returned
            // package.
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

            // Only the series listed here reach the chart, in this order. The ranking terms, the
            // Tenkan, Kijun and Senkou lines and the slope scores feed these series without being
            // listed themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, F20, F30, F40, F50, F60, F70, DD, DD1, WD, P32, P33, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        public override string LongName => "Clouds";

        public override string Description => "";
    }
}

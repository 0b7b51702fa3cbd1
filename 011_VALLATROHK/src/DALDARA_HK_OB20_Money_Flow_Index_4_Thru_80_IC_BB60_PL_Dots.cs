/*
 * Builds one chart study from the bar prices: two pairs of bands around a shifted typical-price
 * average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a pair of
 * short shifted averages with their own fill, and coloured candle overlays. All the work happens
 * in one Run call. It reads the public parameter fields, builds each series from those made before
 * it, and returns the drawable ones in a single package. Twenty Money Flow Index lines over 4 to
 * 80 bars are reduced to 0/1 votes and a Total. The DALDARA field then picks which test colours
 * each candle: one vote, the Total, the DD band or the Tenkan-Kijun range.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
    /// <summary>
    /// A formula study whose inputs are the public double fields below and whose output is the
    /// package returned by Run; Run keeps no state between calls beyond those fields and
    /// DataProvider.
    /// </summary>
    [UserCategory("HK")]
    public class
        DALDARA_HK_OB20_Money_Flow_Index_4_Thru_80_IC_BB60_PL_Dots : FormulaBase {
        /// <summary>
        /// Bar count for both the typical-price average and the close standard deviation behind all
        /// four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// P1 scales the standard deviation for the inner band pair HL/LL, and P2 does the same for
        /// the outer pair HL2/LL2.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Window of the high-low midpoint that forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window of Kijun, and also the shift applied to SenkouA, SenkouB and Chikou; SenkouB's
        /// window is twice this, so 26 gives a 52-bar range shifted 26 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with 0 only: 0 makes Chikou NaN on every bar, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Candle colouring option; only 1 to 23 match a test in Run, so a value such as 0 leaves
        /// every AA series NaN and no candles are overlaid.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Money_Flow_Index_4_Thru_80_IC_BB60_PL_Dots() {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored first because every price series used below (H, L, C, V,
            // CLOSE, STOCK) comes from it.
            DataProvider = DP;

            // The middle band is the previous bar's moving average of the typical price. Upper and lower bands are calculated using STDP to plot 2 BB's

            var BBint = REF(MA((H + L + C) / 3, BBN), 1);
            BBint.Name = "MID";
            BBint.SetAttrs("Width3,ColorBlue");

            // Band offset is the multiplier times the population deviation of closes; e.g. midline
            // 100, deviation 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            var HL = BBint + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            var LL = BBint - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            var HL2 = BBint + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            var LL2 = BBint - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hiding only removes the values from the study text; the bands are still drawn
            // because they are returned in the package at the end.
            SETTEXTVISIBLE(BBint, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Conversion and Indicators lines setup

            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative REF offset reads the close KIJUNPERIOD bars later, so Chikou shows each
            // bar's future close at the earlier bar's position.
            var Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Kumo Cloud Setup (Cross of Leading A from red to blue and vice-versa)

            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // Shifting by KIJUNPERIOD makes the value at bar t the Tenkan-Kijun average computed
            // KIJUNPERIOD bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Same midpoint idea as Kijun but over 2*KIJUNPERIOD bars, then shifted by the same
            // KIJUNPERIOD as SenkouA so the two cloud edges line up.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Filled only where even the lower of Tenkan/Kijun is above the top of the cloud; e.g.
            // Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB 100, so the
            // region is shaded.
            var OOB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            OOB.SetAttrs("Brush#307FFF00"); //ChartGreen

            // Mirror of OOB: the higher of Tenkan/Kijun must be under the lower cloud edge.
            var OOS = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            OOS.SetAttrs("Brush#30F4A460"); //ChartSandyBrown

            // The two cloud fills split on which Senkou line is higher; where SenkouA equals
            // SenkouB neither condition holds and nothing is shaded.
            var BauteBLUE = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            BauteBLUE.SetAttrs("Brush#300000FF"); //ChartBlue

            var BauteRED = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            BauteRED.SetAttrs("Brush#30FF0000"); //ChartRed

            // Kumo TK will have color when Leading lines A and B filter are not there

            var TKBLUE = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TKBLUE.SetAttrs("Brush#3500FFFF"); //ChartCyan

            var TKRED = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TKRED.SetAttrs("Brush#30FF00FF"); //ChartMagenta

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //These 3 Moving average lines are for rate of change to identify broad market turns, they are different from the ones in Kumo.

            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are not plotted. They bound the DD/DD1 band that DALDARA option 22 tests
            // closes against.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shaded one way while DD rises above DD1 and the other way while it falls; equal
            // values shade neither.
            var PowerUp = FILLRGN(DD > DD1, DD, DD1);
            PowerUp.SetAttrs("Brush#5000FF00"); //ChartGreen

            var PowerDN = FILLRGN(DD < DD1, DD, DD1);
            PowerDN.SetAttrs("Brush#80008000"); //ChartDarkGreen

            // TP is the typical price and MF is TP times volume. Each bar's MF goes to PMF when TP
            // rose from the previous bar and to NMF otherwise, so a flat TP counts as negative
            // flow and every bar lands in exactly one of the two.
            var TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";
            var LTP = REF(TP, 1);
            LTP.Name = "LTP";
            var MF = TP * V;
            MF.Name = "MF";
            var PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            var NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";

            // Money Flow Index uses Volume to measure money flow, it is ideal for measuring money flow on intraday period. This version computes 20 MFI lines to determine the broad market sentiment.

            var MR1 = MA(PMF, 4) / MA(NMF, 4);
            MR1.Name = "MR1";
            // 100 - 100/(1+MR) maps the ratio onto 0 to 100; e.g. MR 3 gives 100 - 25 = 75, and MR
            // 1 gives exactly 50.
            var MFI1 = 100 - 100 / (1 + MR1);
            MFI1.Name = "MFI1";
            var MR2 = MA(PMF, 8) / MA(NMF, 8);
            MR2.Name = "MR2";
            var MFI2 = 100 - 100 / (1 + MR2);
            MFI2.Name = "MFI2";
            var MR3 = MA(PMF, 12) / MA(NMF, 12);
            MR3.Name = "MR3";
            var MFI3 = 100 - 100 / (1 + MR3);
            MFI3.Name = "MFI3";
            var MR4 = MA(PMF, 16) / MA(NMF, 16);
            MR4.Name = "MR4";
            var MFI4 = 100 - 100 / (1 + MR4);
            MFI4.Name = "MFI4";
            var MR5 = MA(PMF, 20) / MA(NMF, 20);
            MR5.Name = "MR5";
            var MFI5 = 100 - 100 / (1 + MR5);
            MFI5.Name = "MFI5";
            var MR6 = MA(PMF, 24) / MA(NMF, 24);
            MR6.Name = "MR6";
            var MFI6 = 100 - 100 / (1 + MR6);
            MFI6.Name = "MFI6";
            var MR7 = MA(PMF, 28) / MA(NMF, 28);
            MR7.Name = "MR7";
            var MFI7 = 100 - 100 / (1 + MR7);
            MFI7.Name = "MFI7";
            var MR8 = MA(PMF, 32) / MA(NMF, 32);
            MR8.Name = "MR8";
            var MFI8 = 100 - 100 / (1 + MR8);
            MFI8.Name = "MFI8";
            var MR9 = MA(PMF, 36) / MA(NMF, 36);
            MR9.Name = "MR9";
            var MFI9 = 100 - 100 / (1 + MR9);
            MFI9.Name = "MFI9";
            var MR10 = MA(PMF, 40) / MA(NMF, 40);
            MR10.Name = "MR10";
            var MFI10 = 100 - 100 / (1 + MR10);
            MFI10.Name = "MFI10";
            var MR11 = MA(PMF, 44) / MA(NMF, 44);
            MR11.Name = "MR11";
            var MFI11 = 100 - 100 / (1 + MR11);
            MFI11.Name = "MFI11";
            var MR12 = MA(PMF, 48) / MA(NMF, 48);
            MR12.Name = "MR12";
            var MFI12 = 100 - 100 / (1 + MR12);
            MFI12.Name = "MFI12";
            var MR13 = MA(PMF, 52) / MA(NMF, 52);
            MR13.Name = "MR13";
            var MFI13 = 100 - 100 / (1 + MR13);
            MFI13.Name = "MFI13";
            var MR14 = MA(PMF, 56) / MA(NMF, 56);
            MR14.Name = "MR14";
            var MFI14 = 100 - 100 / (1 + MR14);
            MFI14.Name = "MFI14";
            var MR15 = MA(PMF, 60) / MA(NMF, 60);
            MR15.Name = "MR15";
            var MFI15 = 100 - 100 / (1 + MR15);
            MFI15.Name = "MFI15";
            var MR16 = MA(PMF, 64) / MA(NMF, 64);
            MR16.Name = "MR16";
            var MFI16 = 100 - 100 / (1 + MR16);
            MFI16.Name = "MFI16";
            var MR17 = MA(PMF, 68) / MA(NMF, 68);
            MR17.Name = "MR17";
            var MFI17 = 100 - 100 / (1 + MR17);
            MFI17.Name = "MFI17";
            var MR18 = MA(PMF, 72) / MA(NMF, 72);
            MR18.Name = "MR18";
            var MFI18 = 100 - 100 / (1 + MR18);
            MFI18.Name = "MFI18";
            var MR19 = MA(PMF, 76) / MA(NMF, 76);
            MR19.Name = "MR19";
            var MFI19 = 100 - 100 / (1 + MR19);
            MFI19.Name = "MFI19";
            var MR20 = MA(PMF, 80) / MA(NMF, 80);
            MR20.Name = "MR20";
            var MFI20 = 100 - 100 / (1 + MR20);
            MFI20.Name = "MFI20";

            // Each MFI line at 50 or above counts as 1, otherwise as 0.

            var A1 = IF(MFI1 >= 50, 1, 0);
            A1.Name = "A1";
            var A2 = IF(MFI2 >= 50, 1, 0);
            A2.Name = "A2";
            var A3 = IF(MFI3 >= 50, 1, 0);
            A3.Name = "A3";
            var A4 = IF(MFI4 >= 50, 1, 0);
            A4.Name = "A4";
            var A5 = IF(MFI5 >= 50, 1, 0);
            A5.Name = "A5";
            var A6 = IF(MFI6 >= 50, 1, 0);
            A6.Name = "A6";
            var A7 = IF(MFI7 >= 50, 1, 0);
            A7.Name = "A7";
            var A8 = IF(MFI8 >= 50, 1, 0);
            A8.Name = "A8";
            var A9 = IF(MFI9 >= 50, 1, 0);
            A9.Name = "A9";
            var A10 = IF(MFI10 >= 50, 1, 0);
            A10.Name = "A10";
            var A11 = IF(MFI11 >= 50, 1, 0);
            A11.Name = "A11";
            var A12 = IF(MFI12 >= 50, 1, 0);
            A12.Name = "A12";
            var A13 = IF(MFI13 >= 50, 1, 0);
            A13.Name = "A13";
            var A14 = IF(MFI14 >= 50, 1, 0);
            A14.Name = "A14";
            var A15 = IF(MFI15 >= 50, 1, 0);
            A15.Name = "A15";
            var A16 = IF(MFI16 >= 50, 1, 0);
            A16.Name = "A16";
            var A17 = IF(MFI17 >= 50, 1, 0);
            A17.Name = "A17";
            var A18 = IF(MFI18 >= 50, 1, 0);
            A18.Name = "A18";
            var A19 = IF(MFI19 >= 50, 1, 0);
            A19.Name = "A19";
            var A20 = IF(MFI20 >= 50, 1, 0);
            A20.Name = "A20";

            // The Total is calculated by adding the indicator lines and multiplying those by 10.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 +
                         A18 + A19 + A20) * 10;
            // Twenty 0/1 votes times 10 give a range of 0 to 200 in steps of 10; e.g. 13 lines at
            // or above 50 give 130.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // The TotalA is the moving average of Total , this indicator line plots a trend for the indicator itself.

            var TotalA = MA(Total, 5);
            // Five-bar simple average, e.g. Totals of 120, 130, 140, 150 and 160 give 140.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // BSL tracks the direction of the Total line.

            var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            // Gives +1 when Total rose from the previous bar, -1 when it fell and 0 when it is
            // unchanged.
            BSL.Name = "BSL";

            // Closeup and Closedn are for the time a candlestick is drawn in red or green.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            // The two flags are complementary on comparable bars, and an unchanged close counts as
            // up. Up bars get the white-bodied variant of each colour and down bars the filled
            // one.
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // The stock symbol plots the indicator signals. The DALDARA toggle selects one of 23 options: 1 uses the Total line, 2 to 21 the MFI lines, 22 the DD lines and 23 the Tenkan and Kijun range.

            var AA1 = IF(
                ((DALDARA == 1 & Total < REF(Total, 1)) | (DALDARA == 2 & A1 == 0) | (DALDARA == 3 & A2 == 0) |
                (DALDARA == 4 & A3 == 0) | (DALDARA == 5 & A4 == 0) | (DALDARA == 6 & A5 == 0) | (DALDARA == 7 & A6 == 0) |
                (DALDARA == 8 & A7 == 0) | (DALDARA == 9 & A8 == 0) | (DALDARA == 10 & A9 == 0) | (DALDARA == 11 & A10 == 0) |
                (DALDARA == 12 & A11 == 0) | (DALDARA == 13 & A12 == 0) | (DALDARA == 14 & A13 == 0) | (DALDARA == 15 & A14 == 0) |
                (DALDARA == 16 & A15 == 0) | (DALDARA == 17 & A16 == 0) | (DALDARA == 18 & A17 == 0) | (DALDARA == 19 & A18 == 0) |
                (DALDARA == 20 & A19 == 0) | (DALDARA == 21 & A20 == 0)) & Closeup,
                STOCK, NaN);
            // AA1 to AA4 share one selector. Option 1 tests whether Total fell from the previous
            // bar, and option n from 2 to 21 tests vote A(n-1), so DALDARA 2 reads A1, the 4-bar
            // MFI. AA1 and AA2 take the bearish side (Total lower, or the vote at 0) and AA3 and
            // AA4 the opposite, so an unchanged Total counts as bullish. Closeup or CloseDn then
            // picks the body style, so for these options each comparable bar matches exactly one
            // of the four.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var AA2 = IF(
                ((DALDARA == 1 & Total < REF(Total, 1)) | (DALDARA == 2 & A1 == 0) | (DALDARA == 3 & A2 == 0) |
                (DALDARA == 4 & A3 == 0) | (DALDARA == 5 & A4 == 0) | (DALDARA == 6 & A5 == 0) | (DALDARA == 7 & A6 == 0) |
                (DALDARA == 8 & A7 == 0) | (DALDARA == 9 & A8 == 0) | (DALDARA == 10 & A9 == 0) | (DALDARA == 11 & A10 == 0) |
                (DALDARA == 12 & A11 == 0) | (DALDARA == 13 & A12 == 0) | (DALDARA == 14 & A13 == 0) | (DALDARA == 15 & A14 == 0) |
                (DALDARA == 16 & A15 == 0) | (DALDARA == 17 & A16 == 0) | (DALDARA == 18 & A17 == 0) | (DALDARA == 19 & A18 == 0) |
                (DALDARA == 20 & A19 == 0) | (DALDARA == 21 & A20 == 0)) & CloseDn,
                STOCK, NaN);
            // Bearish case on a down close: filled dark red body.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            var AA3 = IF(
                ((DALDARA == 1 & Total >= REF(Total, 1)) | (DALDARA == 2 & A1 == 1) | (DALDARA == 3 & A2 == 1) |
                (DALDARA == 4 & A3 == 1) | (DALDARA == 5 & A4 == 1) | (DALDARA == 6 & A5 == 1) | (DALDARA == 7 & A6 == 1) |
                (DALDARA == 8 & A7 == 1) | (DALDARA == 9 & A8 == 1) | (DALDARA == 10 & A9 == 1) | (DALDARA == 11 & A10 == 1) |
                (DALDARA == 12 & A11 == 1) | (DALDARA == 13 & A12 == 1) | (DALDARA == 14 & A13 == 1) | (DALDARA == 15 & A14 == 1) |
                (DALDARA == 16 & A15 == 1) | (DALDARA == 17 & A16 == 1) | (DALDARA == 18 & A17 == 1) | (DALDARA == 19 & A18 == 1) |
                (DALDARA == 20 & A19 == 1) | (DALDARA == 21 & A20 == 1)) & Closeup,
                STOCK, NaN);
            // Bullish case on an up close: white body with a blue outline.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA4 = IF(
                ((DALDARA == 1 & Total >= REF(Total, 1)) | (DALDARA == 2 & A1 == 1) | (DALDARA == 3 & A2 == 1) |
                (DALDARA == 4 & A3 == 1) | (DALDARA == 5 & A4 == 1) | (DALDARA == 6 & A5 == 1) | (DALDARA == 7 & A6 == 1) |
                (DALDARA == 8 & A7 == 1) | (DALDARA == 9 & A8 == 1) | (DALDARA == 10 & A9 == 1) | (DALDARA == 11 & A10 == 1) |
                (DALDARA == 12 & A11 == 1) | (DALDARA == 13 & A12 == 1) | (DALDARA == 14 & A13 == 1) | (DALDARA == 15 & A14 == 1) |
                (DALDARA == 16 & A15 == 1) | (DALDARA == 17 & A16 == 1) | (DALDARA == 18 & A17 == 1) | (DALDARA == 19 & A18 == 1) |
                (DALDARA == 20 & A19 == 1) | (DALDARA == 21 & A20 == 1)) & CloseDn,
                STOCK, NaN);
            // Bullish case on a down close: filled blue body.
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Option 22 compares the close with the DD/DD1 band. Below the band is red, at or
            // above the top is blue, and inside (or on PLmn) is gold.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Option 23 uses the same three zones as option 22 but bounded by the Tenkan-Kijun
            // range; e.g. with Tenkan 105 and Kijun 100, a close of 99 is red, 100 up to below 105
            // is gold, and 105 or more is blue.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As with option 22, a close equal to MnTK, below MxTK, is gold.
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hide the signal values from the study text.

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

            // Only these series are drawn, in this order: bands, Ichimoku lines, fills, DD lines
            // and fills, then the sixteen candle overlays. The MFI lines, votes, Total and band
            // bounds serve only as inputs to the conditions above.
            return new FormulaPackage(new FormulaData[] {BBint, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                OOB, OOS, BauteBLUE, BauteRED, TKBLUE, TKRED, DD, DD1, WD, PowerUp, PowerDN, AA1, AA2, AA3, AA4, AA5,
                AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }

        /// <summary>
        /// Fixed display name, independent of the class name.
        /// </summary>
        public override string LongName {
            get { return "Clouds"; }
        }

        public override string Description {
            get { return string.Empty; }
        }
    }
}

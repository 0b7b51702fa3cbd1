/*
 * Builds a chart overlay from OHLC bars in one pass of Run. It draws ATR-scaled bands around a
 * doubly smoothed typical-price average, Tenkan, Kijun and Senkou lines with shaded regions
 * between them, and a short typical-price pair with its own fills. Thirty two-pole Butterworth
 * filters of the open/close midpoint are paired into twenty up/down flags, and their sum Total
 * drives one bar-colouring mode. The DALDARA parameter decides which of the sixteen AA series may
 * paint a given bar; every other AA series stays NaN on that bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// All parameters are declared in the constructor; Run builds every series from the data
    /// provider on each call and keeps no state between calls.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// No code in this class assigns these fields; Run reads them as parameter values.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_OB20_BMA_Divide_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            // TenkanPeriod and KijunPeriod size HHV/LLV windows; SenkouB uses twice KijunPeriod,
            // so a KijunPeriod of 26 gives a 52-bar window, and SenkouA, SenkouB and Chikou are
            // all offset by KijunPeriod bars.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Chikou_Plt at 0 makes the whole Chikou series NaN; any other value plots it.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the bar-colouring mode. 1 uses the change in Total, 2 to 21 use flag A1
            // to A20, 22 uses the pivot pair, and 23 uses the Tenkan/Kijun pair. The value 0
            // disables colouring.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before the first series expression, which reads H, L and C.
            this.DataProvider = DP;

            // REF(..., 1) lags the BBN-bar typical-price average by one bar, so the current bar's
            // own high, low and close never enter the midline.
            var MID1 = REF(MA((H + L + C) / 3, BBN), 1); MID1.Name = "MID"; MID1.SetAttrs("Width3,ColorBlue");
            // The centre line is a 60-bar average of the already averaged and lagged MID1, so it
            // reacts more slowly than MID1 itself.
            var BASE = MA(MID1, 60); BASE.Name = "Base";
            var A = 1 * ATR(10); A.Name = "A";
            // TR is a 60-bar average of the 10-bar ATR, and it scales every band width below; the
            // factor 1 leaves A equal to ATR(10).
            var TR = MA(A, 60); TR.Name = "TR";
            // Each band is BASE plus or minus a multiple of TR. With BASE 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these below
            // 100.
            var UB4 = BASE + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            var UB3 = BASE + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            var UB2 = BASE + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            var UB1 = BASE + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // CEN plots the same values as BASE under its own name and style.
            var CEN = BASE.Clone(); CEN.Name = "Cen"; CEN.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(CEN, false);
            var LB1 = BASE - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            var LB2 = BASE - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            var LB3 = BASE - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            var LB4 = BASE - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
            // Midpoint of the highest high and lowest low over the window: a 9-bar range from 100
            // to 110 gives a Tenkan of 105.
            var TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan");
            var KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta");
            // The negative offset makes REF take the close KIJUNPERIOD bars after the current one.
            var CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan/Kijun pair whatever their order; the cloud fills and
            // DALDARA mode 23 both use them.
            var MnTK = MIN(TENKAN, KIJUN); MnTK.Name = "MnTK";
            var MxTK = MAX(TENKAN, KIJUN); MxTK.Name = "MxTK";
            var BLTK = (TENKAN >= KIJUN); BLTK.Name = "BLTK";
            var BRTK = (TENKAN < KIJUN); BRTK.Name = "BRTK";
            // SenkouA on each bar is the Tenkan/Kijun average computed KIJUNPERIOD bars earlier.
            var SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD); SENKOUA.Name = "SenkouA"; SENKOUA.SetAttrs("colorBlue");
            // SenkouB is the midpoint of the 2*KIJUNPERIOD high/low range, lagged by KIJUNPERIOD
            // bars in the same way as SenkouA.
            var SENKOUB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SENKOUB.Name = "SenkouB"; SENKOUB.SetAttrs("Colorred");
            var MnSAB = MIN(SENKOUA, SENKOUB); MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SENKOUA, SENKOUB); MxSAB.Name = "MxSAB";
            var BLSAB = (SENKOUA >= SENKOUB); BLSAB.Name = "BLSAB";
            var BRSAB = (SENKOUA < SENKOUB); BRSAB.Name = "BRSAB";
            // TKYBRP fills only where even the lower of Tenkan and Kijun is above the higher
            // Senkou span, i.e. the whole pair clears the cloud; TKYBRN fills where the whole pair
            // lies below it. Bars with any overlap get neither fill.
            var TKYBRP = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); TKYBRP.SetAttrs("Brush#307FFF00");
            var TKYBRN = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); TKYBRN.SetAttrs("Brush#30F4A460");
            // SABP and SABN use strict comparisons, so bars where SenkouA equals SenkouB get no
            // cloud fill; KYCP and KYCN below follow the same rule for Tenkan and Kijun.
            var SABP = FILLRGN((SENKOUA > SENKOUB), SENKOUA, SENKOUB); SABP.SetAttrs("Brush#300000FF");
            var SABN = FILLRGN((SENKOUB > SENKOUA), SENKOUA, SENKOUB); SABN.SetAttrs("Brush#30FF0000");
            var KYCP = FILLRGN((TENKAN > KIJUN), TENKAN, KIJUN); KYCP.SetAttrs("Brush#3500FFFF");
            var KYCN = FILLRGN((KIJUN > TENKAN), TENKAN, KIJUN); KYCN.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);
            // DD is the 3-bar typical-price average lagged one bar, DD1 is DD one bar earlier, and
            // WD is the 15-bar average lagged one bar.
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the DD/DD1 pair for DALDARA mode 22.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Green fill while DD rises over DD1 and dark fill while it falls; bars with DD equal
            // to DD1 get no fill.
            var PLTCUP = FILLRGN((DD > DD1), DD, DD1); PLTCUP.SetAttrs("Brush#5000FF00");
            var PLTCDN = FILLRGN((DD < DD1), DD, DD1); PLTCDN.SetAttrs("Brush#80008000");
            // B1 to B20 use periods 4 to 80 in steps of 4, and B21 to B30 continue from 88 to 160
            // in steps of 8.
            var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4); B1.Name = "B1";
            var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); B2.Name = "B2";
            var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B3.Name = "B3";
            var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16); B4.Name = "B4";
            var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); B5.Name = "B5";
            var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); B6.Name = "B6";
            var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28); B7.Name = "B7";
            var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32); B8.Name = "B8";
            var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); B9.Name = "B9";
            var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); B10.Name = "B10";
            var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44); B11.Name = "B11";
            var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); B12.Name = "B12";
            var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52); B13.Name = "B13";
            var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56); B14.Name = "B14";
            var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B15.Name = "B15";
            var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64); B16.Name = "B16";
            var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68); B17.Name = "B17";
            var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); B18.Name = "B18";
            var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76); B19.Name = "B19";
            var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); B20.Name = "B20";
            var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 88); B21.Name = "B21";
            var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96); B22.Name = "B22";
            var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 104); B23.Name = "B23";
            var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 112); B24.Name = "B24";
            var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); B25.Name = "B25";
            var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 128); B26.Name = "B26";
            var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 136); B27.Name = "B27";
            var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144); B28.Name = "B28";
            var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 152); B29.Name = "B29";
            var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160); B30.Name = "B30";
            // Each flag compares a filter with the one of twice its period: A1 pairs periods 4 and
            // 8, A10 pairs 40 and 80 (B10/B20), and A11 to A20 pair 44/88 up to 80/160 (B11/B21 to
            // B20/B30). With positive filter values, a ratio above 1 means the shorter filter is
            // higher; equal values give 0. For example B1 = 101 and B2 = 100 give 1.01, so A1 = 1.
            var A1 = IF((B1 / B2 > 1), 1, 0); A1.Name = "A1";
            var A2 = IF((B2 / B4 > 1), 1, 0); A2.Name = "A2";
            var A3 = IF((B3 / B6 > 1), 1, 0); A3.Name = "A3";
            var A4 = IF((B4 / B8 > 1), 1, 0); A4.Name = "A4";
            var A5 = IF((B5 / B10 > 1), 1, 0); A5.Name = "A5";
            var A6 = IF((B6 / B12 > 1), 1, 0); A6.Name = "A6";
            var A7 = IF((B7 / B14 > 1), 1, 0); A7.Name = "A7";
            var A8 = IF((B8 / B16 > 1), 1, 0); A8.Name = "A8";
            var A9 = IF((B9 / B18 > 1), 1, 0); A9.Name = "A9";
            var A10 = IF((B10 / B20 > 1), 1, 0); A10.Name = "A10";
            var A11 = IF((B11 / B21 > 1), 1, 0); A11.Name = "A11";
            var A12 = IF((B12 / B22 > 1), 1, 0); A12.Name = "A12";
            var A13 = IF((B13 / B23 > 1), 1, 0); A13.Name = "A13";
            var A14 = IF((B14 / B24 > 1), 1, 0); A14.Name = "A14";
            var A15 = IF((B15 / B25 > 1), 1, 0); A15.Name = "A15";
            var A16 = IF((B16 / B26 > 1), 1, 0); A16.Name = "A16";
            var A17 = IF((B17 / B27 > 1), 1, 0); A17.Name = "A17";
            var A18 = IF((B18 / B28 > 1), 1, 0); A18.Name = "A18";
            var A19 = IF((B19 / B29 > 1), 1, 0); A19.Name = "A19";
            var A20 = IF((B20 / B30 > 1), 1, 0); A20.Name = "A20";
            // Total counts how many of the twenty pairs have the faster filter above the slower
            // one, from 0 to 20. DALDARA mode 1 colours bars by whether this count fell from the
            // previous bar.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // A close equal to the previous close counts as up.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // AA1 to AA4 split bars by trend and by close direction; Closeup and CloseDn are exact
            // complements, so for a given DALDARA in 1 to 21 each bar lands in at most one of the four
            // series. DALDARA 1 compares Total with the previous bar; DALDARA 2 to 21 test the single
            // ratio flag A(DALDARA-1). DALDARA 0, or 22 and 23, leaves all four NaN so those bars are not
            // painted here.
            var AA1 = (IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 is the down-close counterpart of AA1, drawn with a filled dark red brush where
            // AA1 uses a white one.
            var AA2 = (IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 takes the up-close bars where the measure held or strengthened; in mode 1 an
            // unchanged Total counts here because the test is >=.
            var AA3 = (IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 is the down-close counterpart of AA3, drawn with a filled blue brush.
            var AA4 = (IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the pivot pair. A close exactly on PLmn, below PLmx, is
            // gold. When DD equals DD1, a close at that value falls into AA7 or AA8.
            var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold zone is half-open, from PLmn up to but excluding PLmx, so the three zones
            // never overlap.
            var AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-zone rule as DALDARA 22, but against the Tenkan and Kijun
            // pair, with the same rule when the close equals MnTK.
            var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is switched off for all sixteen colouring series, as it is for the
            // bands and lines above.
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
            // The package returns the bands, the Tenkan/Kijun/Chikou/Senkou lines and their six
            // fills, DD, DD1, WD and their two fills, and the sixteen AA series. The filters, the
            // flags and Total feed the colouring but are not themselves returned.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, TENKAN, KIJUN, CHIKOU, SENKOUA, SENKOUB, TKYBRP, TKYBRN, SABP, SABN, KYCP, KYCN, DD, DD1, WD, PLTCUP, PLTCDN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// The name returned here differs from the class name; Description below returns an empty
        /// string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

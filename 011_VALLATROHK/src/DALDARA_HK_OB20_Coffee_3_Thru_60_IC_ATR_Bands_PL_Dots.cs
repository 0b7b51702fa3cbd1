/*
 * Builds a price-chart overlay in one pass of series arithmetic over the provider's bars, reading
 * only the parameter fields. Eight volatility bands sit around a doubly smoothed typical price,
 * and midpoint lines of rolling highs and lows carry shaded regions between them. Short lagged
 * averages get their own shading. Sixteen AA series colour the bars, chosen by DALDARA: modes 1 to
 * 21 smooth a close-in-range score over twenty windows, 22 compares the close with two lagged
 * three-bar averages, and 23 compares it with Tenkan and Kijun. Each AA series holds the bar where
 * its test holds and NaN elsewhere, so at most one draws a bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Coffee_3_Thru_60_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window of the typical-price average behind MID. MID is lagged one bar and Base averages
        /// it again over 60 bars, so Base at a bar draws on BBN + 59 typical prices ending one bar
        /// earlier; with BBN at 60 that is 119 bars.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan midpoint. With 9, Tenkan is halfway between the highest high and
        /// the lowest low of the last nine bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Run uses this value three ways: as the Kijun window, as half the SenkouB window, and as
        /// the shift applied to SenkouA, SenkouB and Chikou. With 26, SenkouB spans 52 bars and all
        /// three lines move 26 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only zero against nonzero matters here: 0 makes every Chikou value NaN, and any other
        /// value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares this value with whole numbers only. A value that is not a whole number from
        /// 1 to 23 therefore matches no branch and leaves all sixteen AA series NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers seven named inputs whose names match the fields read in Run, apart from letter
        /// case.
        /// </summary>
        public DALDARA_HK_OB20_Coffee_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.INTEGER);
            base.AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.INTEGER);
            base.AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.INTEGER);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.INTEGER);
            base.AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.INTEGER);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.INTEGER);
            // DALDARA selects the bar-colouring mode: 1 to 21 use the Coffee score, 22 the pivot pair
            // and 23 the Tenkan/Kijun pair. 0 leaves every AA series NaN.
            base.AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.INTEGER);
        }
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
        /// <summary>
        /// Assigns DP before any series is built. Every series below derives from the price inputs
        /// H, L, C, HIGH, LOW, CLOSE and STOCK and from ATR, and nothing is carried from one call
        /// to the next except the parameter fields.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            // Averages (H+L+C)/3 over BBN bars and takes the value from the previous bar. The
            // current bar's prices therefore never enter MID or anything built on it, which covers
            // Base and all eight bands.
            var __MID = FormulaBase.REF(FormulaBase.MA((H + L + C) / 3, BBN), 1);
            __MID.Name = "MID";
            __MID.SetAttrs("Width3,ColorBlue");
            // Smooths MID a second time with a fixed 60-bar window that BBN does not change. Base
            // is the centre of all eight bands.
            var __Base = FormulaBase.MA(__MID, 60);
            __Base.Name = "Base";
            // A is a ten-bar ATR and TR averages it over 60 bars, so one volatile bar moves the
            // band width only slightly.
            var __A = 1 * base.ATR(10);
            __A.Name = "A";
            var __TR = FormulaBase.MA(__A, 60);
            __TR.Name = "TR";
            // Each band is Base plus or minus a fixed multiple of TR: 1.618, 2.618, 4.25 or 6.85.
            // With Base at 100 and TR at 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7.
            // LB1 to LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
            var __UB4 = __Base + 6.85 * __TR;
            __UB4.Name = "UB4";
            __UB4.SetAttrs("width2,colorGray");
            base.SETTEXTVISIBLE(__UB4, false);
            var __UB3 = __Base + 4.25 * __TR;
            __UB3.Name = "UB3";
            __UB3.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(__UB3, false);
            var __UB2 = __Base + 2.618 * __TR;
            __UB2.Name = "UB2";
            __UB2.SetAttrs("width2,ColorGray");
            base.SETTEXTVISIBLE(__UB2, false);
            var __UB1 = __Base + 1.618 * __TR;
            __UB1.Name = "UB1";
            __UB1.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(__UB1, false);
            // Cen carries the Base line under its own name and style, and only Cen, not Base, goes
            // into the returned package.
            var ___Cen = (__Base.Clone());
            ___Cen.Name = "Cen";
            ___Cen.SetAttrs("Width3,ColorBlue");
            base.SETTEXTVISIBLE(___Cen, false);
            var __LB1 = __Base - 1.618 * __TR;
            __LB1.Name = "LB1";
            __LB1.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(__LB1, false);
            var __LB2 = __Base - 2.618 * __TR;
            __LB2.Name = "LB2";
            __LB2.SetAttrs("width2,ColorGray");
            base.SETTEXTVISIBLE(__LB2, false);
            var ___LB3 = __Base - 4.25 * __TR;
            ___LB3.Name = "LB3";
            ___LB3.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(___LB3, false);
            var __LB4 = __Base - 6.85 * __TR;
            __LB4.Name = "LB4";
            __LB4.SetAttrs("width2,ColorGray");
            base.SETTEXTVISIBLE(__LB4, false);
            // Takes the midpoint of the range. With a highest high of 110 and a lowest low of 100
            // over TENKANPERIOD bars, Tenkan is 105. Kijun below is built the same way over
            // KIJUNPERIOD bars.
            var __Tenkan = (FormulaBase.HHV(H, TENKANPERIOD) + FormulaBase.LLV(L, TENKANPERIOD)) / 2;
            __Tenkan.Name = "Tenkan";
            __Tenkan.SetAttrs("ColorCyan");
            var __Kijun = (FormulaBase.HHV(H, KIJUNPERIOD) + FormulaBase.LLV(L, KIJUNPERIOD)) / 2;
            __Kijun.Name = "Kijun";
            __Kijun.SetAttrs("ColorMagenta");
            // The condition depends only on the parameter, so the whole line is either NaN or the
            // shifted close. The negative offset shifts the close in the opposite direction from
            // the positive KIJUNPERIOD offsets used for SenkouA and SenkouB.
            var __Chikou = FormulaBase.IF((CHIKOU_PLT == 0), double.NaN, FormulaBase.REF(C, -KIJUNPERIOD));
            __Chikou.Name = "Chikou";
            __Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair. They bound the
            // shading against the Senkou pair and the gold zone of DALDARA 23.
            var __MnTK = FormulaBase.MIN(__Tenkan, __Kijun);
            __MnTK.Name = "MnTK";
            var __MxTK = FormulaBase.MAX(__Tenkan, __Kijun);
            __MxTK.Name = "MxTK";
            var __BLTK = (__Tenkan >= __Kijun);
            __BLTK.Name = "BLTK";
            var __BRTK = (__Tenkan < __Kijun);
            __BRTK.Name = "BRTK";
            // Averages Tenkan and Kijun, then shifts the result by KIJUNPERIOD bars. With Tenkan
            // at 105 and Kijun at 103, the value 104 appears 26 bars away under the default
            // period.
            var __SenkouA = FormulaBase.REF((__Tenkan + __Kijun) / 2, KIJUNPERIOD);
            __SenkouA.Name = "SenkouA";
            __SenkouA.SetAttrs("colorBlue");
            // Takes the high/low midpoint over twice KIJUNPERIOD, which is 52 bars by default, and
            // shifts it by the same KIJUNPERIOD bars as SenkouA so the two lines stay aligned.
            var __SenkouB = FormulaBase.REF((FormulaBase.HHV(H, 2 * KIJUNPERIOD) + FormulaBase.LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            __SenkouB.Name = "SenkouB";
            __SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB order the Senkou pair so the shading conditions below need not know
            // which of the two lines is on top.
            var __MnSAB = FormulaBase.MIN(__SenkouA, __SenkouB);
            __MnSAB.Name = "MnSAB";
            var __MxSAB = FormulaBase.MAX(__SenkouA, __SenkouB);
            __MxSAB.Name = "MxSAB";
            var __BLSAB = (__SenkouA >= __SenkouB);
            __BLSAB.Name = "BLSAB";
            var __BRSAB = (__SenkouA < __SenkouB);
            __BRSAB.Name = "BRSAB";
            // Shades from MnTK down to MxSAB only where both Tenkan and Kijun lie above both
            // Senkou lines; the next fill covers the opposite case. Where the two pairs overlap,
            // neither fill is drawn.
            var __FillGrnBlu0 = base.FILLRGN((__MnTK > __MxSAB), __MnTK, __MxSAB);
            __FillGrnBlu0.SetAttrs("Brush#307FFF00");
            var __FillOrngRed0 = base.FILLRGN((__MxTK < __MnSAB), __MxTK, __MnSAB);
            __FillOrngRed0.SetAttrs("Brush#30F4A460");
            // These two fills shade between SenkouA and SenkouB according to which line is higher.
            // Where the lines are equal, neither condition holds and no shade is drawn.
            var __FillGrnRed0 = base.FILLRGN((__SenkouA > __SenkouB), __SenkouA, __SenkouB);
            __FillGrnRed0.SetAttrs("Brush#300000FF");
            var __FillOrngBlu0 = base.FILLRGN((__SenkouB > __SenkouA), __SenkouA, __SenkouB);
            __FillOrngBlu0.SetAttrs("Brush#30FF0000");
            // Applies the same split to Tenkan against Kijun, with no shade on bars where they are
            // equal.
            var __FillGrnBlu = base.FILLRGN((__Tenkan > __Kijun), __Tenkan, __Kijun);
            __FillGrnBlu.SetAttrs("Brush#3500FFFF");
            var __FillOrngRed = base.FILLRGN((__Kijun > __Tenkan), __Tenkan, __Kijun);
            __FillOrngRed.SetAttrs("Brush#30FF00FF");
            base.SETTEXTVISIBLE(__Tenkan, false);
            base.SETTEXTVISIBLE(__Kijun, false);
            base.SETTEXTVISIBLE(__Chikou, false);
            base.SETTEXTVISIBLE(__SenkouA, false);
            base.SETTEXTVISIBLE(__SenkouB, false);
            // Three-bar typical-price average taken from the previous bar. DD1 is that value one
            // bar earlier, so at bar t DD covers bars t-3 to t-1 and DD1 covers bars t-4 to t-2.
            var ___DD = FormulaBase.REF(FormulaBase.MA((H + L + C) / 3, 3), 1);
            ___DD.Name = "DD";
            ___DD.SetAttrs("Width2,ColorDarkGreen");
            var ___DD1 = FormulaBase.REF(___DD, 1);
            ___DD1.Name = "DD1";
            ___DD1.SetAttrs("Width2,ColorDarkGreen");
            // A fifteen-bar counterpart of DD, also lagged one bar.
            var __WD = FormulaBase.REF(FormulaBase.MA((H + L + C) / 3, 15), 1);
            __WD.Name = "WD";
            __WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the DD pair so DALDARA 22 can test the close against a band
            // whichever way DD is moving.
            var __PLmx = FormulaBase.MAX(___DD, ___DD1);
            __PLmx.Name = "PLmx";
            var __PLmn = FormulaBase.MIN(___DD, ___DD1);
            __PLmn.Name = "PLmn";
            base.SETTEXTVISIBLE(___DD, false);
            base.SETTEXTVISIBLE(___DD1, false);
            base.SETTEXTVISIBLE(__WD, false);
            // Shading between DD and DD1 follows the direction of DD, and bars where the two are
            // equal get neither fill.
            var __FillGrnBlu1 = base.FILLRGN((___DD > ___DD1), ___DD, ___DD1);
            __FillGrnBlu1.SetAttrs("Brush#5000FF00");
            var __FillOrngRed1 = base.FILLRGN((___DD < ___DD1), ___DD, ___DD1);
            __FillOrngRed1.SetAttrs("Brush#80008000");
            // The Coffee range runs from the lower to the higher of the close ten bars back and
            // this bar's low or high. A move since that close therefore widens the range beyond
            // the bar itself.
            var __MAXHIGH = FormulaBase.MAX(FormulaBase.REF(CLOSE, 10), HIGH);
            __MAXHIGH.Name = "MaxHigh";
            var __MINLOW = FormulaBase.MIN(FormulaBase.REF(CLOSE, 10), LOW);
            __MINLOW.Name = "MinLow";
            var __RANGE = __MAXHIGH - __MINLOW;
            __RANGE.Name = "Range";
            // A zero range would divide by zero, so 0.0001 takes its place. That only happens when
            // the old close, the high and the low are all equal; with the close inside the bar the
            // numerator is then 0, and Coffee is 0.
            var __DIVISOR = FormulaBase.IF((__RANGE == 0), 0.0001, __RANGE);
            __DIVISOR.Name = "Divisor";
            // Equals (2·CLOSE − MINLOW − MAXHIGH) / range, which lies from −1 to +1 when the close
            // is inside the bar. Example: old close 95, high 102, low 98, close 101 gives MAXHIGH
            // 102 and MINLOW 95, so (6 − 1) / 7 ≈ 0.714.
            var __COFFEE = (CLOSE - __MINLOW - (__MAXHIGH - CLOSE)) / __DIVISOR;
            __COFFEE.Name = "Coffee";
            // Each flag is 1 when a weighted average of Coffee is above zero and 0 otherwise, so
            // an average of exactly 0 counts as 0. The windows grow by three bars: A1 uses 3 bars,
            // A5 uses 15 and A20 uses 60, so An uses 3n bars.
            var __A1 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 3) > 0), 1, 0);
            __A1.Name = "A1";
            var __A2 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 6) > 0), 1, 0);
            __A2.Name = "A2";
            var __A3 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 9) > 0), 1, 0);
            __A3.Name = "A3";
            var __A4 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 12) > 0), 1, 0);
            __A4.Name = "A4";
            var __A5 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 15) > 0), 1, 0);
            __A5.Name = "A5";
            var __A6 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 18) > 0), 1, 0);
            __A6.Name = "A6";
            var __A7 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 21) > 0), 1, 0);
            __A7.Name = "A7";
            var __A8 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 24) > 0), 1, 0);
            __A8.Name = "A8";
            var __A9 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 27) > 0), 1, 0);
            __A9.Name = "A9";
            var __A10 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 30) > 0), 1, 0);
            __A10.Name = "A10";
            var __A11 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 33) > 0), 1, 0);
            __A11.Name = "A11";
            var __A12 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 36) > 0), 1, 0);
            __A12.Name = "A12";
            var __A13 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 39) > 0), 1, 0);
            __A13.Name = "A13";
            var __A14 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 42) > 0), 1, 0);
            __A14.Name = "A14";
            var __A15 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 45) > 0), 1, 0);
            __A15.Name = "A15";
            var __A16 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 48) > 0), 1, 0);
            __A16.Name = "A16";
            var __A17 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 51) > 0), 1, 0);
            __A17.Name = "A17";
            var __A18 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 54) > 0), 1, 0);
            __A18.Name = "A18";
            var __A19 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 57) > 0), 1, 0);
            __A19.Name = "A19";
            var __A20 = FormulaBase.IF((FormulaBase.WMA(__COFFEE, 60) > 0), 1, 0);
            __A20.Name = "A20";
            // Total is an unweighted sum of the twenty flags. It is only used by DALDARA mode 1 and is
            // not among the series returned.
            var __Total = __A1 + __A2 + __A3 + __A4 + __A5 + __A6 + __A7 + __A8 + __A9 + __A10 + __A11 + __A12 + __A13 + __A14 + __A15 + __A16 + __A17 + __A18 + __A19 + __A20;
            __Total.Name = "Total";
            __Total.SetAttrs("Width3,ColorBlack");
            var __TotalA = FormulaBase.MA(__Total, 5);
            __TotalA.Name = "TotalA";
            __TotalA.SetAttrs("Width3,ColorRed");
            // Closeup counts an unchanged close as up, and CloseDn is its exact complement. Each
            // bar therefore falls into one of the two, which lets every AA colour split into an up
            // variant and a down variant.
            var __Closeup = (CLOSE >= FormulaBase.REF(CLOSE, 1));
            __Closeup.Name = "Closeup";
            var __CloseDn = (CLOSE < FormulaBase.REF(CLOSE, 1));
            __CloseDn.Name = "CloseDn";
            // DALDARA 2 to 21 pick one of A1..A20 (DALDARA n uses A(n-1)); DALDARA 1 uses a falling Total
            // instead. AA1 paints up-closing bars whose chosen test is bearish; every other case
            // yields NaN, so no bar is drawn by this series.
            var __AA1 = FormulaBase.IF((DALDARA == 1) & __Total < FormulaBase.REF(__Total, 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 2) & (__A1 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 3) & (__A2 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 4) & (__A3 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 5) & (__A4 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 6) & (__A5 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 7) & (__A6 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 8) & (__A7 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 9) & (__A8 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 10) & (__A9 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 11) & (__A10 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 12) & (__A11 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 13) & (__A12 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 14) & (__A13 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 15) & (__A14 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 16) & (__A15 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 17) & (__A16 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 18) & (__A17 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 19) & (__A18 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 20) & (__A19 == 0) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 21) & (__A20 == 0) & __Closeup, STOCK, double.NaN)))))))))))))))))))));
            __AA1.Name = "AA1";
            // Up-closing bars get a white brush, while down-closing bars such as AA2 get a brush
            // in their outline colour. The same pattern repeats in every AA pair below.
            __AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Applies the AA1 tests to down-closing bars. For DALDARA 2, a bar with A1 equal to 0
            // goes to AA1 if it closed at or above the previous close and to AA2 otherwise.
            var __AA2 = FormulaBase.IF((DALDARA == 1) & __Total < FormulaBase.REF(__Total, 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 2) & (__A1 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 3) & (__A2 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 4) & (__A3 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 5) & (__A4 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 6) & (__A5 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 7) & (__A6 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 8) & (__A7 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 9) & (__A8 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 10) & (__A9 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 11) & (__A10 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 12) & (__A11 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 13) & (__A12 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 14) & (__A13 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 15) & (__A14 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 16) & (__A15 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 17) & (__A16 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 18) & (__A17 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 19) & (__A18 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 20) & (__A19 == 0) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 21) & (__A20 == 0) & __CloseDn, STOCK, double.NaN)))))))))))))))))))));
            __AA2.Name = "AA2";
            __AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 with the chosen A equal to 1, or Total not falling under DALDARA 1. AA1 to
            // AA4 together cover every bar for DALDARA 1 to 21, and DALDARA 0, 22 and 23 leave all four as
            // NaN.
            var __AA3 = FormulaBase.IF((DALDARA == 1) & __Total >= FormulaBase.REF(__Total, 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 2) & (__A1 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 3) & (__A2 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 4) & (__A3 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 5) & (__A4 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 6) & (__A5 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 7) & (__A6 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 8) & (__A7 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 9) & (__A8 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 10) & (__A9 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 11) & (__A10 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 12) & (__A11 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 13) & (__A12 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 14) & (__A13 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 15) & (__A14 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 16) & (__A15 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 17) & (__A16 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 18) & (__A17 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 19) & (__A18 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 20) & (__A19 == 1) & __Closeup, STOCK, FormulaBase.IF((DALDARA == 21) & (__A20 == 1) & __Closeup, STOCK, double.NaN)))))))))))))))))))));
            __AA3.Name = "AA3";
            __AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-closing counterpart of AA3. Under DALDARA 1, Total moving from 12 to 14 on a
            // bar that closed lower puts the bar in AA4; had Total fallen from 14 to 12, the bar
            // would be in AA2.
            var __AA4 = FormulaBase.IF((DALDARA == 1) & __Total >= FormulaBase.REF(__Total, 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 2) & (__A1 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 3) & (__A2 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 4) & (__A3 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 5) & (__A4 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 6) & (__A5 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 7) & (__A6 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 8) & (__A7 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 9) & (__A8 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 10) & (__A9 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 11) & (__A10 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 12) & (__A11 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 13) & (__A12 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 14) & (__A13 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 15) & (__A14 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 16) & (__A15 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 17) & (__A16 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 18) & (__A17 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 19) & (__A18 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 20) & (__A19 == 1) & __CloseDn, STOCK, FormulaBase.IF((DALDARA == 21) & (__A20 == 1) & __CloseDn, STOCK, double.NaN)))))))))))))))))))));
            __AA4.Name = "AA4";
            __AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars by where the close sits against the band between the two lagged
            // three-bar averages. A close exactly on PLmn, below PLmx, is gold.
            var __AA5 = FormulaBase.IF((DALDARA == 22) & (CLOSE < __PLmn) & __Closeup, STOCK, double.NaN);
            __AA5.Name = "AA5";
            __AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var __AA6 = FormulaBase.IF((DALDARA == 22) & (CLOSE < __PLmn) & __CloseDn, STOCK, double.NaN);
            __AA6.Name = "AA6";
            __AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When DD equals DD1, PLmn equals PLmx and the gold test can never hold, so every bar
            // under DALDARA 22 is red or blue.
            var __AA7 = FormulaBase.IF((DALDARA == 22) & (CLOSE >= __PLmx) & __Closeup, STOCK, double.NaN);
            __AA7.Name = "AA7";
            __AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var __AA8 = FormulaBase.IF((DALDARA == 22) & (CLOSE >= __PLmx) & __CloseDn, STOCK, double.NaN);
            __AA8.Name = "AA8";
            __AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close equal to PLmn is gold here, while a close equal to PLmx is already taken
            // by AA7 and AA8.
            var __AA9 = FormulaBase.IF((DALDARA == 22) & (CLOSE >= __PLmn) & (CLOSE < __PLmx) & __Closeup, STOCK, double.NaN);
            __AA9.Name = "AA9";
            __AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var __AA10 = FormulaBase.IF((DALDARA == 22) & (CLOSE >= __PLmn) & (CLOSE < __PLmx) & __CloseDn, STOCK, double.NaN);
            __AA10.Name = "AA10";
            __AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the pivot colouring against the Tenkan/Kijun band, and a close
            // exactly on MnTK, below MxTK, is gold.
            var __AA11 = FormulaBase.IF((DALDARA == 23) & (CLOSE < __MnTK) & __Closeup, STOCK, double.NaN);
            __AA11.Name = "AA11";
            __AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var __AA12 = FormulaBase.IF((DALDARA == 23) & (CLOSE < __MnTK) & __CloseDn, STOCK, double.NaN);
            __AA12.Name = "AA12";
            __AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var __AA13 = FormulaBase.IF((DALDARA == 23) & (CLOSE >= __MxTK) & __Closeup, STOCK, double.NaN);
            __AA13.Name = "AA13";
            __AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var __AA14 = FormulaBase.IF((DALDARA == 23) & (CLOSE >= __MxTK) & __CloseDn, STOCK, double.NaN);
            __AA14.Name = "AA14";
            __AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var __AA15 = FormulaBase.IF((DALDARA == 23) & (CLOSE >= __MnTK) & (CLOSE < __MxTK) & __Closeup, STOCK, double.NaN);
            __AA15.Name = "AA15";
            __AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var __AA16 = FormulaBase.IF((DALDARA == 23) & (CLOSE >= __MnTK) & (CLOSE < __MxTK) & __CloseDn, STOCK, double.NaN);
            __AA16.Name = "AA16";
            __AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Turns text display off for each of the sixteen colouring series, as was done for the
            // bands and lines above.
            base.SETTEXTVISIBLE(__AA1, false);
            base.SETTEXTVISIBLE(__AA2, false);
            base.SETTEXTVISIBLE(__AA3, false);
            base.SETTEXTVISIBLE(__AA4, false);
            base.SETTEXTVISIBLE(__AA5, false);
            base.SETTEXTVISIBLE(__AA6, false);
            base.SETTEXTVISIBLE(__AA7, false);
            base.SETTEXTVISIBLE(__AA8, false);
            base.SETTEXTVISIBLE(__AA9, false);
            base.SETTEXTVISIBLE(__AA10, false);
            base.SETTEXTVISIBLE(__AA11, false);
            base.SETTEXTVISIBLE(__AA12, false);
            base.SETTEXTVISIBLE(__AA13, false);
            base.SETTEXTVISIBLE(__AA14, false);
            base.SETTEXTVISIBLE(__AA15, false);
            base.SETTEXTVISIBLE(__AA16, false);
            // Returns 41 series in this order. MID, Base, TR, Coffee, the A flags and Total reach
            // the chart only through the listed series built from them.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
            {
               __UB4, __UB3, __UB2, __UB1, ___Cen, __LB1, __LB2, ___LB3, __LB4, __Tenkan, 
               __Kijun, __Chikou, __SenkouA, __SenkouB, __FillGrnBlu0, __FillOrngRed0, __FillGrnRed0, __FillOrngBlu0, __FillGrnBlu, __FillOrngRed, 
               ___DD, ___DD1, __WD, __FillGrnBlu1, __FillOrngRed1, __AA1, __AA2, __AA3, __AA4, __AA5, 
               __AA6, __AA7, __AA8, __AA9, __AA10, __AA11, __AA12, __AA13, __AA14, __AA15, 
               __AA16
            }, "");
        }
    }
}

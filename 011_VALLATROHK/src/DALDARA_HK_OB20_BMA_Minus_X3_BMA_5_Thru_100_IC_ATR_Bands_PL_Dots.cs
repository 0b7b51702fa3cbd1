/*
 * Builds one chart indicator from a bar series: ATR bands around a twice-smoothed typical price,
 * an Ichimoku set with shaded clouds, short typical-price lines, and candle series coloured by a
 * rule chosen through DALDARA. The constructor declares seven numeric parameters, and Run reads
 * the matching fields, derives every series from the provider's prices and returns the plotted
 * ones as a single package. The candle rules rest on a ladder of 34 two-pole Butterworth filters
 * of the open-close midpoint. These are compared pairwise into 20 up/down flags, and the flags are
 * summed. Each candle series carries STOCK where its test holds and NaN elsewhere, so only the
 * series of the chosen rule ever show.
 */
using System;
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator that draws ATR bands around a smoothed typical price, an Ichimoku cloud with
    /// shaded regions, short typical-price lines and up to sixteen candle series, only some of
    /// which are ever non-empty for a given DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count of the typical-price average that MID smooths, with a default of 60 and a
        /// range of 10 to 100. Each of these public fields has a matching AddParam entry in the
        /// constructor giving its default and range.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for Tenkan's highest-high/lowest-low midpoint, default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun's window, default 26. It also sets the forward shift of both Senkou lines and the
        /// Chikou offset. SenkouB's window is twice this value, 52 bars by default.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 blanks the Chikou line on every bar, and any other value plots it.
        /// Declared range 0 to 1.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with == against whole numbers in Run, so a fractional value matches no rule and
        /// leaves every candle series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each AddParam gives name, default, minimum and maximum in that order. The trailing empty
        /// string and the Double type are the same for all seven.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_X3_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA picks the candle rule. 1 uses the change in Total, 2 to 21 use A1 to A20 (DALDARA n
            // reads A(n-1)), 22 uses the DD/DD1 lines and 23 uses Tenkan/Kijun. Any other value,
            // such as 0, leaves every candle series NaN.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);

        }

        /// <summary>
        /// Every series is a whole-column FormulaData expression, so each line works on all bars at
        /// once rather than in a per-bar loop. Order matters only where a later series reads an
        /// earlier one.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any formula, so H, L, C, OPEN and CLOSE below read this call's bars.
            DataProvider = DP;

            // Formulas
            FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1.0); MID.Name = "MID";
            // MID is the BBN-bar average of typical price (H+L+C)/3, read from the previous bar,
            // so the current bar's own prices do not move it.
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, so the band centre reflects about BBN +
            // 60 bars of history, 120 by default.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            // A is the 10-bar ATR, and TR averages it over 60 bars, so band width changes slowly.
            FormulaData A = 1 * ATR(10); A.Name = "A";
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // The eight bands are Base plus or minus TR times 1.618, 2.618, 4.25 and 6.85,
            // symmetric about Base. With Base 100 and TR 2 this gives UB1 103.236, UB2 105.236,
            // UB3 108.5 and UB4 113.7, while LB1 to LB4 mirror these below 100.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen carries Base's values under its own name and style for plotting.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars:
            // highs topping at 110 and lows bottoming at 100 give 105. Kijun does the same over
            // KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0; Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2.0; Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 is a plain C# bool fixed for the whole run, so Chikou is either NaN
            // on every bar or the shifted close. The negative offset makes REF read forward, so
            // each bar shows the close from KIJUNPERIOD bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(this.C, -KIJUNPERIOD)); Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan/Kijun band whichever line is higher. The green and
            // red fills and the DALDARA 23 candles use them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // SenkouA averages Tenkan and Kijun, then REF moves it KIJUNPERIOD bars later, so by
            // default the cloud at bar t comes from data at t − 26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD); SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high-low midpoint over twice KIJUNPERIOD, 52 bars by default, shifted
            // by the same KIJUNPERIOD as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2.0, KIJUNPERIOD); SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the cloud's bottom and top. They are read only by the green and
            // red fills, to test whether the whole Tenkan/Kijun band sits outside the cloud.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // Green shades from MnTK to MxSAB only where both Tenkan and Kijun are strictly above
            // the cloud's top; a line touching the top does not count.
            FormulaData fill_green = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); fill_green.SetAttrs("Brush#307FFF00");
            // Red is the mirror case: both lines strictly below the cloud's bottom, shaded from
            // MxTK down to MnSAB.
            FormulaData fill_red = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); fill_red.SetAttrs("Brush#30F4A460");
            // The cloud gets one of two shades depending on which Senkou line is higher. Bars
            // where the two are equal get neither.
            FormulaData fill_blue = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); fill_blue.SetAttrs("Brush#300000FF");
            FormulaData fill_violet = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); fill_violet.SetAttrs("Brush#30FF0000");
            // Same split for the Tenkan/Kijun gap, so equal values leave it unshaded.
            FormulaData fill_yellow = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); fill_yellow.SetAttrs("Brush#3500FFFF");
            FormulaData fill_noglow = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); fill_noglow.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average taken from the previous bar. DD1 is DD one bar
            // earlier, so the DD/DD1 gap is the bar-to-bar change of that short average.
            FormulaData DD = REF(MA((H + L + C) / 3.0, 3d), 1.0);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1.0);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same recipe over 15 bars. No candle rule reads it.
            FormulaData WD = REF(MA((H + L + C) / 3.0, 15d), 1.0);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn form the band between DD and DD1 that DALDARA 22 tests the close against.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DD above DD1 (the short average rising) and DD below DD1 get different shades, and
            // equal values get none.
            FormulaData fill_LtBlue = FILLRGN((DD > DD1), DD, DD1);
            fill_LtBlue.SetAttrs("Brush#5000FF00");
            FormulaData fill_LtLtBlue = FILLRGN((DD < DD1), DD, DD1);
            fill_LtLtBlue.SetAttrs("Brush#80008000");


            // Balance of Strategies
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 5);
            // B1 to B21 filter the open-close midpoint with periods 5 to 105 in steps of 5. B22 to
            // B34 continue from 120 to 300 in steps of 15.
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 10);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 20);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 25);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30);
            B6.Name = "B6";

            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 35);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 40);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 50);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 55);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60);
            B12.Name = "B12";

            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 65);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 70);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 75);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 80);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 85);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 90);
            B18.Name = "B18";

            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 95);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 100);
            B20.Name = "B20";
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 105);
            B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 120);
            B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 135);
            B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 150);
            B24.Name = "B24";

            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 165);
            B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 180);
            B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 195);
            B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 210);
            B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 225);
            B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 240);
            B30.Name = "B30";

            FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 255);
            B31.Name = "B31";
            FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 270);
            B32.Name = "B32";
            FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 285);
            B33.Name = "B33";
            FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 300);
            B34.Name = "B34";

            // Each flag is 1 when a filter is strictly above the filter with three times its
            // period (A1 compares 5 with 15, A20 compares 100 with 300). It is 0 otherwise,
            // including when the two are equal.
            FormulaData A1 = IF((B1 - B3) > 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((B2 - B6) > 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((B3 - B9) > 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((B4 - B12) > 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((B5 - B15) > 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((B6 - B18) > 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((B7 - B21) > 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((B8 - B22) > 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((B9 - B23) > 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((B10 - B24) > 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((B11 - B25) > 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((B12 - B26) > 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((B13 - B27) > 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((B14 - B28) > 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((B15 - B29) > 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((B16 - B30) > 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((B17 - B31) > 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((B18 - B32) > 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((B19 - B33) > 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((B20 - B34) > 0, 1, 0); A20.Name = "A20";


            // Total counts the flags that are 1, so it runs from 0 to 20; with 13 pairs reading
            // up, Total is 13. DALDARA 1 compares it with the previous bar's Total.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // An unchanged close counts as up, so between them Closeup and CloseDn cover every bar
            // whose close can be compared with the one before.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Of the nested IFs, only the branch whose DALDARA matches can be true, so this series
            // shows the bar only when the chosen rule reads down and the close rose. Under DALDARA 1,
            // "down" means Total fell from the previous bar.
            FormulaData Candle = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK,
                                 IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK,
                                 IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK,
                                 IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK,
                                 IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK,
                                 IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, NaN))))))))))))))))))))); Candle.Name = "AA1";
            // In these conditions C#'s & binds more loosely than < and ==, so terms such as A1 ==
            // 0 are evaluated before being combined, and DALDARA == n is a bool constant for the
            // run. Example: DALDARA 5 reads A4, so a bar whose close rose while B4 was not above
            // B12 lands in AA1.
            Candle.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats AA1's tests with CloseDn, so it holds the down-close bars on which the
            // chosen rule reads down.
            FormulaData Candle1 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK,
                                  IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK,
                                  IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK,
                                  IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK,
                                  IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK,
                                  IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, NaN))))))))))))))))))))); Candle1.Name = "AA2";
            Candle1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // This is the mirror of AA1. Under DALDARA 1 an unchanged Total counts as up, so AA1 and
            // AA3 split every up-close bar between them. Under DALDARA 2 to 21 the split is A equal to
            // 0 or 1.
            FormulaData Candle2 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK,
                                 IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK,
                                 IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK,
                                 IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK,
                                 IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK,
                                 IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, NaN))))))))))))))))))))); Candle2.Name = "AA3"; Candle2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 completes the set: a down close while the rule reads up (Total not lower, or the
            // flag equal to 1). AA2 and AA4 therefore split the down-close bars the same way AA1
            // and AA3 split the up-close ones.
            FormulaData Candle3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK,
                                  IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK,
                                  IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK,
                                  IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK,
                                  IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK,
                                  IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, NaN))))))))))))))))))))); Candle3.Name = "AA4";
            Candle3.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Under DALDARA 22 the three price zones use strict and non-strict bounds: below PLmn, at
            // or above PLmx, or between (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
            FormulaData Candle4 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, NaN); Candle4.Name = "AA5"; Candle4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: DD 101 and DD1 99 give PLmn 99 and PLmx 101. A rising close of 100 lands in
            // AA9 (gold), a falling close of 102 in AA8 (blue), and a rising close of 98 in AA5
            // (red).
            FormulaData Candle5 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, NaN); Candle5.Name = "AA6"; Candle5.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData Candle6 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, NaN); Candle6.Name = "AA7"; Candle6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData Candle7 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, NaN); Candle7.Name = "AA8"; Candle7.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, the gold range of PLmn up to but not including PLmx is empty, so
            // every bar is red or blue.
            FormulaData Candle8 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); Candle8.Name = "AA9"; Candle8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData Candle9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); Candle9.Name = "AA10"; Candle9.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three zones to the Tenkan/Kijun band. Red is below both
            // lines, blue is at or above both, and gold is between them. The same boundary case
            // applies at MnTK.
            FormulaData Candle10 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, NaN); Candle10.Name = "AA11"; Candle10.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105. A falling close of 104
            // lands in AA16 (gold), and a rising close of 106 in AA13 (blue).
            FormulaData Candle11 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, NaN); Candle11.Name = "AA12"; Candle11.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData Candle12 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, NaN); Candle12.Name = "AA13"; Candle12.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData Candle13 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, NaN); Candle13.Name = "AA14"; Candle13.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // As with DALDARA 22, the gold pair is empty on bars where Tenkan equals Kijun.
            FormulaData Candle14 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); Candle14.Name = "AA15"; Candle14.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData Candle15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); Candle15.Name = "AA16"; Candle15.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            SETTEXTVISIBLE(Candle, false);
            SETTEXTVISIBLE(Candle1, false);
            SETTEXTVISIBLE(Candle2, false);
            SETTEXTVISIBLE(Candle3, false);
            SETTEXTVISIBLE(Candle4, false);
            SETTEXTVISIBLE(Candle5, false);
            SETTEXTVISIBLE(Candle6, false);
            SETTEXTVISIBLE(Candle7, false);
            SETTEXTVISIBLE(Candle8, false);
            SETTEXTVISIBLE(Candle9, false);
            SETTEXTVISIBLE(Candle10, false);
            SETTEXTVISIBLE(Candle11, false);
            SETTEXTVISIBLE(Candle12, false);
            SETTEXTVISIBLE(Candle13, false);
            SETTEXTVISIBLE(Candle14, false);
            SETTEXTVISIBLE(Candle15, false);

            // The package lists what is plotted: the nine bands, the Ichimoku lines and fills, the
            // short lines and their fills, then the sixteen candle series AA1 to AA16 in that
            // order. MID, Base, the filters, the flags, Total and the min/max helpers feed these
            // but are not in the list.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, fill_green, fill_red, fill_blue, fill_violet, fill_yellow, fill_noglow, DD, DD1, WD, fill_LtBlue, fill_LtLtBlue,
            Candle, Candle1, Candle2, Candle3, Candle4, Candle5, Candle6, Candle7, Candle8, Candle9, Candle10, Candle11, Candle12, Candle13, Candle14, Candle15}, "");
        }
        public override string LongName
        {
            get { return "Clouds"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}

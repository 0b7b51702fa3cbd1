/*
 * Builds a chart overlay from price data: nine volatility bands around a slow average of typical
 * price, a set of midpoint lines with shaded fills between them, a short pivot zone, and sixteen
 * bar-colouring series. The constructor registers the numeric inputs, and Run reads them from the
 * public fields, so those fields must hold their values before Run is called. Run assigns the data
 * provider first, then builds each series from the price data, with later blocks reusing earlier
 * results. A 0-to-20 count of positive weighted averages of a close-location ratio feeds the
 * colouring, and DALDARA selects which colouring rule the bar series follow. Run returns only the
 * drawn series; the intermediate series it builds are used within Run and not handed back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Coffee_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN sets the averaging length of the typical-price series that the band centre is built
        /// from.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// TENKANPERIOD is the lookback for the fast high/low midpoint line.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD serves as the lookback for the slow midpoint, as the shift applied to
        /// SenkouA, SenkouB and Chikou, and, doubled, as the SenkouB window (52 when it is 26).
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT is a switch: 0 makes the Chikou series all NaN, and any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA is read in Run as a mode number, and only the values Run tests (1 to 23) produce
        /// coloured bars.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_Coffee_4_Thru_80_IC_ATR_Bands_PL_Dots() : base()
        {
            
            // Each AddParam name matches one public field read by Run. Every parameter is a
            // Double, so the mode and period comparisons in Run are made on doubles.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // Chikou_Plt is only tested against 0 in Run, so 1 and any other non-zero value act
            // the same.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // The 0 and 23 given for DALDARA match the mode numbers Run tests; 0 leaves every
            // colouring series NaN.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds the series in dependency order. The bands come from price and ATR. The midpoint
        /// lines and their fills come from high/low extremes. The pivot pair DD/DD1 sets the
        /// mode-22 zone. The Coffee ratio feeds A1..A20 and Total, which drive modes 1 to 21. Each
        /// IF that tests a parameter gives NaN wherever its condition fails, so unused modes draw
        /// nothing.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series expression so that the price series read below (H, L, C,
            // CLOSE, HIGH, LOW, STOCK) come from the provider passed to this call.
            DataProvider = DP;
            // Typical price is (H + L + C) / 3, for example (12 + 8 + 10) / 3 = 10. It is averaged
            // over BBN bars and shifted back one bar, so the current bar's own prices never enter
            // the centre line.
            FormulaData Mid = REF(MA((H + L + C) / 3, BBN), 1); Mid.Name = "MID"; Mid.SetAttrs("Width3,ColorBlue");
            // The window here is a fixed 60 and does not follow BBN, so the centre lags by both
            // averages plus the one-bar shift.
            FormulaData BaseReg = MA(Mid, 60); BaseReg.Name = "Base";
            // ATR over a fixed 10 bars; the factor 1 leaves its values unchanged.
            FormulaData A = 1 * ATR(10); A.Name = "A";
            // TR smooths the ATR over 60 bars and is the unit for every band offset below.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // Each band is BaseReg plus or minus a multiple of TR (1.618, 2.618, 4.25 or 6.85).
            // With BaseReg 100 and TR 2, UB1..UB4 are 103.236, 105.236, 108.5 and 113.7, and
            // LB1..LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = BaseReg + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = BaseReg + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = BaseReg + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = BaseReg + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen is the centre line that all eight bands are offset from, drawn wider than the
            // bands.
            FormulaData Cen = BaseReg.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            // The lower bands use the same multipliers as the upper ones, so each pair sits
            // symmetrically around Cen.
            FormulaData LB1 = BaseReg - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = BaseReg - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = BaseReg - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = BaseReg - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over the window. If the highest high is
            // 110 and the lowest low is 100, the value is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 is a plain bool evaluated once, so the whole series is either NaN or
            // the close shifted by a negative KIJUNPERIOD.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of the two midpoint lines. They bound the
            // shaded areas against the SenkouA/SenkouB pair and set the zone for mode 23.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // The average of Tenkan and Kijun, taken KIJUNPERIOD bars back.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // The same midpoint rule as Kijun, but over 2 * KIJUNPERIOD bars and with the same
            // KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB bound the SenkouA/SenkouB pair. They let the next fills test whether
            // both midpoint lines sit wholly above or wholly below it.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
            
            // Shades only when even the lower of Tenkan/Kijun is above the higher Senkou line.
            // FillTKBelow is the mirror case, and when the pairs overlap neither fill is drawn.
            FormulaData FillTKAbove = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); FillTKAbove.SetAttrs("Brush#307FFF00");
            FormulaData FillTKBelow = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); FillTKBelow.SetAttrs("Brush#30F4A460");
            // These two fills use strict opposite tests, so exactly one colour shows while the
            // lines differ and neither shows where SenkouA equals SenkouB. The Tenkan/Kijun pair
            // below works the same way.
            FormulaData FillSAUp = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); FillSAUp.SetAttrs("Brush#300000FF");
            FormulaData FillSBUp = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); FillSBUp.SetAttrs("Brush#30FF0000");
            FormulaData FillTenkanUp = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); FillTenkanUp.SetAttrs("Brush#3500FFFF");
            FormulaData FillKijunUp = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); FillKijunUp.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false); 
// PLZ Duo Dot Bar Study


            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is a 3-bar typical-price average shifted back one bar, and DD1 is DD one more bar
            // back. Their max and min (PLmx, PLmn) form the pivot zone that mode 22 tests the
            // close against.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
          
          


            // WD is a 15-bar typical-price average with the same one-bar shift. It is only drawn
            // and takes no part in any test.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            
            // The fill colour shows whether DD rose or fell from the bar before; when DD equals
            // DD1 neither fill is drawn.
            FormulaData FillDDUp = FILLRGN(DD > DD1, DD, DD1); FillDDUp.SetAttrs("Brush#5000FF00");
            FormulaData FillDDDn = FILLRGN(DD < DD1, DD, DD1); FillDDDn.SetAttrs("Brush#80008000");            
         
// PLZ Coffee Formula

            FormulaData MaxHigh = MAX(REF(CLOSE, 10), HIGH); MaxHigh.Name = "MaxHigh";
            // MaxHigh and MinLow widen the current bar's range to include the close from 10 bars
            // back, so the ratio below measures the close against both.
            FormulaData MinLow = MIN(REF(CLOSE, 10), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            // Range can be 0 only when the high, low and close of 10 bars back are all equal. The
            // numerator is then 0 too, so the 0.0001 divisor just yields Coffee 0 instead of a
            // division by zero.
            FormulaData Divisor = IF(Range == 0, 0.0001, Range); Divisor.Name = "Divisor";
            // Equals (2 * CLOSE - MaxHigh - MinLow) / Range and stays between -1 and 1, since the
            // close lies within MinLow..MaxHigh. With MaxHigh 110, MinLow 100 and close 108, the
            // result is (8 - 2) / 10 = 0.6.
            FormulaData Coffee = (CLOSE - MinLow - (MaxHigh - CLOSE)) / Divisor; Coffee.Name = "Coffee";

// LZ Formula
            
            FormulaData A1 = IF(WMA(Coffee, 4) > 0, 1, 0); A1.Name = "A1";
            // Each flag An is 1 when the weighted average of Coffee over 4 * n bars is above zero,
            // and 0 otherwise (a zero average counts as 0). A1 uses 4 bars and A20 uses 80.
            FormulaData A2 = IF(WMA(Coffee, 8) > 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(WMA(Coffee, 12) > 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(WMA(Coffee, 16) > 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(WMA(Coffee, 20) > 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(WMA(Coffee, 24) > 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(WMA(Coffee, 28) > 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(WMA(Coffee, 32) > 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(WMA(Coffee, 36) > 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(WMA(Coffee, 40) > 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(WMA(Coffee, 44) > 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(WMA(Coffee, 48) > 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(WMA(Coffee, 52) > 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(WMA(Coffee, 56) > 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(WMA(Coffee, 60) > 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(WMA(Coffee, 64) > 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(WMA(Coffee, 68) > 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(WMA(Coffee, 72) > 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(WMA(Coffee, 76) > 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(WMA(Coffee, 80) > 0, 1, 0); A20.Name = "A20";
            // Total counts the positive averages, from 0 to 20. If only the 4- to 20-bar averages
            // are positive, Total is 5.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            
// PLotting Logic

            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // Closeup and CloseDn split every bar into two cases, with an unchanged close counted
            // as up; each colour rule below pairs a hollow up-bar series with a filled down-bar
            // series.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            
            // DALDARA picks the colouring rule. Mode 1 compares Total with the previous bar. Modes 2
            // to 21 test one flag, A(DALDARA-1), so DALDARA 2 uses A1 and DALDARA 21 uses A20. Mode 22 uses
            // the pivot zone and mode 23 uses Tenkan/Kijun. DALDARA has a single value, so at most one
            // branch can match; with DALDARA 0 every branch fails and the series is NaN. In this
            // series the count or the chosen flag is weak and the close is up, drawn as a hollow
            // dark red bar.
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
                 IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN
                 )))))))))))))))))))));
                 
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
                 
            // The filled dark red partner of AA1, with the same weak conditions on a down close.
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
                 IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN
                 )))))))))))))))))))));
                 
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
            
            // The strong side of modes 1 to 21. Total held or rose against the prior bar, or the
            // chosen flag is 1, on an up close, drawn as a hollow blue bar. The flags are only
            // ever 0 or 1, so AA1 to AA4 cover disjoint cases for any one mode.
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
                 IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN
                 )))))))))))))))))))));
                 
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                 
            // The filled blue partner of AA3, with strong conditions on a down close.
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
                 IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN
                 )))))))))))))))))))));
                 
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
// PLot Begins                
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
                 
            // Mode 22 splits the close against the pivot zone: below PLmn is red, at or above PLmx
            // is blue, and in between is gold. With DD 101 and DD1 99, a close of 98 is red, 101
            // is blue and 100 is gold.
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                 
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
                 
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            // Uses >= PLmx, so a close landing exactly on the top of the zone counts as blue
            // rather than gold.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
                 
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                 
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
                 
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // When DD equals DD1, PLmn equals PLmx and no close can satisfy both tests, so this
            // pair never fires.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
                 
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                 
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
                 
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
                 
            // Mode 23 uses the same red/blue/gold layout, with MnTK and MxTK as the zone. When
            // Tenkan equals Kijun the zone is empty and the gold pair cannot fire.
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                 
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
                 
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
                 
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                 
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
                 
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
                 
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                 
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
                 
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value labels of the sixteen bar series so only the coloured bars show.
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
            // The package lists the bands, midpoint lines, fills, pivot lines and all sixteen bar
            // series. Mid, BaseReg, Coffee, the flags and Total are absent from it, so they serve
            // only as inputs to these series.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, 
                                      Chikou, SenkouA, SenkouB, FillTKAbove,
                                      FillTKBelow, FillSAUp,
                                      FillSBUp,
                                      FillTenkanUp, FillKijunUp, DD, DD1, WD,
                                      FillDDUp,
                                      FillDDDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12
, AA13, AA14, AA15, AA16 }, ""
            );
        }

        /// <summary>
        /// The display name returned to the host; the description is left empty.
        /// </summary>
        public override string LongName       {  get { return "Clouds"; } }
        public override string Description    {  get { return ""; } }
    }
}

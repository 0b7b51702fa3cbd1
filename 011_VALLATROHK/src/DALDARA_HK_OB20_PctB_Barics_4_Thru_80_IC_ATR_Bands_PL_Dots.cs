/*
 * Builds a chart overlay from the bar data: bands scaled by ATR around a twice-smoothed typical
 * price, Tenkan and Kijun midpoint lines with two spans shifted by KIJUNPERIOD and an optional
 * shifted close, shaded regions between these lines, a short typical-price pair with its own
 * shading, and painted bars. Run computes every series in a single pass and returns 41 of them in
 * one package; the others are intermediate steps. The bar paints come from a buying-pressure
 * percentage averaged over twenty lengths and turned into 0/1 flags. DALDARA chooses the test that
 * sets a bar's color: the count of those flags, one flag, or one of two price bands. Whether the
 * close is up or down from the prior bar chooses the brush.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PctB_Barics_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Run reads these fields, and nothing in this class assigns them. They share names, apart
        /// from case, with the parameters registered in the constructor. BBN is the length of the
        /// typical-price average behind MID.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// KIJUNPERIOD is used four times: as the Kijun lookback, as the shift applied to both
        /// spans, as half the SenkouB lookback, and as the negative shift for Chikou.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only tests this against 0. Zero hides the Chikou line, and any other value shows it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Matched by exact equality against the integers 1 to 23. Any other value, including 0 or
        /// a fraction, leaves every AA series NaN, so no bar is painted.
        /// </summary>
        public double DALDARA;

        #region Constructor
        public DALDARA_HK_OB20_PctB_Barics_4_Thru_80_IC_ATR_Bands_PL_Dots()
            : base()
        { AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // The strings for DALDARA run from 0 to 23, which covers the 23 paint rules below plus
            // 0, a value that selects none of them.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
            
        }
        #endregion

        /// <summary>
        /// Sets the provider first, then builds each series from earlier ones in a fixed order.
        /// Every name must be defined before a later expression reads it, so reordering these lines
        /// breaks the build.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //Set the Data Provider
            //**************************************
            DataProvider = DP;

            //************************************************
            //
            //  FORMULA SCRIPT START 
            //
            //************************************************
            // Return your results in a FormulaPackage variable
            //**************************************

 FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue"); ;
 // Base smooths MID again over a fixed 60 bars, whatever BBN is. The center line therefore lags by
 // roughly BBN plus 60 bars.
 FormulaData Base = MA(MID, 60); Base.Name = "Base";  ;
 FormulaData A = 1 * ATR(10); A.Name = "A";  ;
 // TR averages the 10-bar ATR over 60 bars, so the band widths change slowly and follow volatility
 // rather than the current bar.
 FormulaData TR = MA(A, 60); TR.Name = "TR";  ;

 // Each band is Base plus or minus a fixed multiple of TR. Example: Base = 100 and TR = 2 give UB1
 // = 103.236, UB2 = 105.236, UB3 = 108.5 and UB4 = 113.7, and the lower bands mirror these below
 // 100.
 FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4";UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);;
 FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3";UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);;
 FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2";UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);;
 FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1";UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);;
 // Cen plots the Base values as its own named series with its own width and color, since Base
 // itself is not in the returned package.
 FormulaData Cen = Base.Clone(); Cen.Name = "Cen";Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);;
 FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1";LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);;
 FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2";LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);;
 FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3";LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);;
 FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4";LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);;
 // Each value is the midpoint of the highest high and the lowest low over the period. Example: a
 // highest high of 110 and a lowest low of 100 over 9 bars give Tenkan = 105.
 FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");;
 FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");;
 // With CHIKOU_PLT at 0 every value is NaN and nothing is drawn. Otherwise the close is read with
 // a negative offset of KIJUNPERIOD, the opposite direction from the spans.
 FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");;
 // MnTK and MxTK give the lower and upper of the two lines on each bar. FILLR1, FILLR2 and the
 // DALDARA 23 paints use them.
 FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";;
 FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";;
 FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";;
 FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";;
 // REF with a positive offset puts at each bar the midpoint computed KIJUNPERIOD bars earlier.
 // With 26, the value shown today was computed 26 bars ago.
 FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");;
 // SenkouB takes its midpoint over twice the Kijun length, 52 bars by default, and then applies
 // the same KIJUNPERIOD shift as SenkouA.
 FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");;
 FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";;
 FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";;
 FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";;
 FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";;
 // FILLR1 shades only where both lines sit above both spans, and FILLR2 only where both sit below
 // them. On a bar where the lines overlap the span region, neither of the two shades.
 FormulaData FILLR1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); FILLR1.SetAttrs("Brush#307FFF00");;
 FormulaData FILLR2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); FILLR2.SetAttrs("Brush#30F4A460");;
 // Shades the region between the spans with one brush when SenkouA is higher and another when
 // SenkouB is higher. On a bar where the spans are equal, neither fill applies.
 FormulaData FILLR3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); FILLR3.SetAttrs("Brush#300000FF");;
 FormulaData FILLR4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); FILLR4.SetAttrs("Brush#30FF0000");;
 // Same rule for the region between Tenkan and Kijun: the brush follows which of the two is
 // higher, and equal values shade nothing.
 FormulaData FILLR5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); FILLR5.SetAttrs("Brush#3500FFFF");;
 FormulaData FILLR6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); FILLR6.SetAttrs("Brush#30FF00FF");; SETTEXTVISIBLE(Tenkan, false);SETTEXTVISIBLE(Kijun, false);SETTEXTVISIBLE(Chikou, false);SETTEXTVISIBLE(SenkouA, false);SETTEXTVISIBLE(SenkouB, false);
 // 3-bar typical-price average shifted by one bar. DD1 is that value one bar earlier, and
 // PLmx/PLmn are their max and min for DALDARA 22.
 FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen"); ;
 FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen"); ;
 // WD is a 15-bar typical-price average shifted one bar. It is only plotted; no paint rule reads
 // it.
 FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed"); ;
 FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";;
 FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";; SETTEXTVISIBLE(DD, false);SETTEXTVISIBLE(DD1, false);SETTEXTVISIBLE(WD, false);
 // Shades between DD and DD1 with the first brush when DD rose from the prior bar and the second
 // when it fell. A flat bar gets neither.
 FormulaData FILLR7 = FILLRGN((DD > DD1), DD, DD1); FILLR7.SetAttrs("Brush#5000FF00");;
 FormulaData FILLR8 = FILLRGN((DD < DD1), DD, DD1); FILLR8.SetAttrs("Brush#80008000");
 // Buying pressure as a percent, from 0 to 100. When H > O the up part adds the open-to-high run
 // to C - L, and the down part adds O - L when O > L. Example: O=10, H=12, L=9, C=11 gives up =
 // 2+2 = 4 and down = 1+1 = 2, so PB = 100*4/6 ≈ 66.7. A bar with H = L = O = C makes the divisor
 // zero, so PB is set to the neutral 50 there.
 FormulaData PB = IF(((IF((H > O), H - O + C - L, C - L) + IF((O > L), O - L + H - C, H - C)) == 0), 50, 100 * (IF((H > O), H - O + C - L, C - L) / (IF((H > O), H - O + C - L, C - L) + IF((O > L), O - L + H - C, H - C)))); PB.Name = "PB";;
 // PBn averages PB over 4n bars, so PB1 covers 4 bars and PB20 covers 80. Since PB lies between 0
 // and 100, every average does too.
 FormulaData PB1 = MA(PB, 4); PB1.Name = "PB1";;
 FormulaData PB2 = MA(PB, 8); PB2.Name = "PB2";;
 FormulaData PB3 = MA(PB, 12); PB3.Name = "PB3";;
 FormulaData PB4 = MA(PB, 16); PB4.Name = "PB4";;
 FormulaData PB5 = MA(PB, 20); PB5.Name = "PB5";;
 FormulaData PB6 = MA(PB, 24); PB6.Name = "PB6";;
 FormulaData PB7 = MA(PB, 28); PB7.Name = "PB7";;
 FormulaData PB8 = MA(PB, 32); PB8.Name = "PB8";;
 FormulaData PB9 = MA(PB, 36); PB9.Name = "PB9";;
 FormulaData PB10 = MA(PB, 40); PB10.Name = "PB10";;
 FormulaData PB11 = MA(PB, 44); PB11.Name = "PB11";;
 FormulaData PB12 = MA(PB, 48); PB12.Name = "PB12";;
 FormulaData PB13 = MA(PB, 52); PB13.Name = "PB13";;
 FormulaData PB14 = MA(PB, 56); PB14.Name = "PB14";;
 FormulaData PB15 = MA(PB, 60); PB15.Name = "PB15";;
 FormulaData PB16 = MA(PB, 64); PB16.Name = "PB16";;
 FormulaData PB17 = MA(PB, 68); PB17.Name = "PB17";;
 FormulaData PB18 = MA(PB, 72); PB18.Name = "PB18";;
 FormulaData PB19 = MA(PB, 76); PB19.Name = "PB19";;
 FormulaData PB20 = MA(PB, 80); PB20.Name = "PB20";;
 // Each An is 1 when its average is at or above 50. Example: PB values of 60, 40, 55 and 45 over
 // four bars give PB1 = 50, so A1 = 1.
 FormulaData A1 = IF((PB1 >= 50), 1, 0); A1.Name = "A1";;
 FormulaData A2 = IF((PB2 >= 50), 1, 0); A2.Name = "A2";;
 FormulaData A3 = IF((PB3 >= 50), 1, 0); A3.Name = "A3";;
 FormulaData A4 = IF((PB4 >= 50), 1, 0); A4.Name = "A4";;
 FormulaData A5 = IF((PB5 >= 50), 1, 0); A5.Name = "A5";;
 FormulaData A6 = IF((PB6 >= 50), 1, 0); A6.Name = "A6";;
 FormulaData A7 = IF((PB7 >= 50), 1, 0); A7.Name = "A7";;
 FormulaData A8 = IF((PB8 >= 50), 1, 0); A8.Name = "A8";;
 FormulaData A9 = IF((PB9 >= 50), 1, 0); A9.Name = "A9";;
 FormulaData A10 = IF((PB10 >= 50), 1, 0); A10.Name = "A10";;
 FormulaData A11 = IF((PB11 >= 50), 1, 0); A11.Name = "A11";;
 FormulaData A12 = IF((PB12 >= 50), 1, 0); A12.Name = "A12";;
 FormulaData A13 = IF((PB13 >= 50), 1, 0); A13.Name = "A13";;
 FormulaData A14 = IF((PB14 >= 50), 1, 0); A14.Name = "A14";;
 FormulaData A15 = IF((PB15 >= 50), 1, 0); A15.Name = "A15";;
 FormulaData A16 = IF((PB16 >= 50), 1, 0); A16.Name = "A16";;
 FormulaData A17 = IF((PB17 >= 50), 1, 0); A17.Name = "A17";;
 FormulaData A18 = IF((PB18 >= 50), 1, 0); A18.Name = "A18";;
 FormulaData A19 = IF((PB19 >= 50), 1, 0); A19.Name = "A19";;
 FormulaData A20 = IF((PB20 >= 50), 1, 0); A20.Name = "A20";;
 // Counts how many of the 20 averages are at or above 50, so Total runs from 0 to 20. DALDARA 1 uses
 // only its change from the prior bar.
 FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20); Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack"); ;
 FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed"); ;
 // A close equal to the prior close counts as up. Closeup and CloseDn therefore cover every bar
 // between them with no overlap.
 FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";;
 FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";;
 // Bar paint for DALDARA 1 to 21 when the chosen measure is bearish and the close is not below the
 // prior close. DALDARA 1 tests whether Total fell from the prior bar, and DALDARA 2 to 21 test A1 to A20
 // in turn, so DALDARA n reads the average of length 4*(n-1). The first IF whose condition holds wins,
 // and any other DALDARA value gives NaN, so nothing is drawn.
 FormulaData AA1 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup), STOCK, IF(((DALDARA == 2) & (A1 == 0) & Closeup), STOCK, IF(((DALDARA == 3) & (A2 == 0) & Closeup), STOCK, IF(((DALDARA == 4) & (A3 == 0) & Closeup), STOCK, IF(((DALDARA == 5) & (A4 == 0) & Closeup), STOCK, IF(((DALDARA == 6) & (A5 == 0) & Closeup), STOCK, IF(((DALDARA == 7) & (A6 == 0) & Closeup), STOCK, IF(((DALDARA == 8) & (A7 == 0) & Closeup), STOCK, IF(((DALDARA == 9) & (A8 == 0) & Closeup), STOCK, IF(((DALDARA == 10) & (A9 == 0) & Closeup), STOCK, IF(((DALDARA == 11) & (A10 == 0) & Closeup), STOCK, IF(((DALDARA == 12) & (A11 == 0) & Closeup), STOCK, IF(((DALDARA == 13) & (A12 == 0) & Closeup), STOCK, IF(((DALDARA == 14) & (A13 == 0) & Closeup), STOCK, IF(((DALDARA == 15) & (A14 == 0) & Closeup), STOCK, IF(((DALDARA == 16) & (A15 == 0) & Closeup), STOCK, IF(((DALDARA == 17) & (A16 == 0) & Closeup), STOCK, IF(((DALDARA == 18) & (A17 == 0) & Closeup), STOCK, IF(((DALDARA == 19) & (A18 == 0) & Closeup), STOCK, IF(((DALDARA == 20) & (A19 == 0) & Closeup), STOCK, IF(((DALDARA == 21) & (A20 == 0) & Closeup), STOCK, double.NaN)))))))))))))))))))));
// Bars with a close at or above the prior close get a white brush. Down-close bars get a brush
// that matches their color. The color marks which side the chosen measure is on, and the brush
// marks the direction of the close.
AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");;
 // Same chain as AA1 but for bars closing below the prior close. Closeup and CloseDn split every
 // bar, so for one DALDARA value at most one of AA1 to AA4 paints a bar.
 FormulaData AA2 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn), STOCK, IF(((DALDARA == 2) & (A1 == 0) & CloseDn), STOCK, IF(((DALDARA == 3) & (A2 == 0) & CloseDn), STOCK, IF(((DALDARA == 4) & (A3 == 0) & CloseDn), STOCK, IF(((DALDARA == 5) & (A4 == 0) & CloseDn), STOCK, IF(((DALDARA == 6) & (A5 == 0) & CloseDn), STOCK, IF(((DALDARA == 7) & (A6 == 0) & CloseDn), STOCK, IF(((DALDARA == 8) & (A7 == 0) & CloseDn), STOCK, IF(((DALDARA == 9) & (A8 == 0) & CloseDn), STOCK, IF(((DALDARA == 10) & (A9 == 0) & CloseDn), STOCK, IF(((DALDARA == 11) & (A10 == 0) & CloseDn), STOCK, IF(((DALDARA == 12) & (A11 == 0) & CloseDn), STOCK, IF(((DALDARA == 13) & (A12 == 0) & CloseDn), STOCK, IF(((DALDARA == 14) & (A13 == 0) & CloseDn), STOCK, IF(((DALDARA == 15) & (A14 == 0) & CloseDn), STOCK, IF(((DALDARA == 16) & (A15 == 0) & CloseDn), STOCK, IF(((DALDARA == 17) & (A16 == 0) & CloseDn), STOCK, IF(((DALDARA == 18) & (A17 == 0) & CloseDn), STOCK, IF(((DALDARA == 19) & (A18 == 0) & CloseDn), STOCK, IF(((DALDARA == 20) & (A19 == 0) & CloseDn), STOCK, IF(((DALDARA == 21) & (A20 == 0) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
AA2.Name = "AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");;
 // Bullish mirror of AA1: DALDARA 1 needs Total at or above the prior bar, and DALDARA 2 to 21 need the
 // chosen An equal to 1. A ties count as bullish, so AA1 and AA3 never both paint.
 FormulaData AA3 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup), STOCK, IF(((DALDARA == 2) & (A1 == 1) & Closeup), STOCK, IF(((DALDARA == 3) & (A2 == 1) & Closeup), STOCK, IF(((DALDARA == 4) & (A3 == 1) & Closeup), STOCK, IF(((DALDARA == 5) & (A4 == 1) & Closeup), STOCK, IF(((DALDARA == 6) & (A5 == 1) & Closeup), STOCK, IF(((DALDARA == 7) & (A6 == 1) & Closeup), STOCK, IF(((DALDARA == 8) & (A7 == 1) & Closeup), STOCK, IF(((DALDARA == 9) & (A8 == 1) & Closeup), STOCK, IF(((DALDARA == 10) & (A9 == 1) & Closeup), STOCK, IF(((DALDARA == 11) & (A10 == 1) & Closeup), STOCK, IF(((DALDARA == 12) & (A11 == 1) & Closeup), STOCK, IF(((DALDARA == 13) & (A12 == 1) & Closeup), STOCK, IF(((DALDARA == 14) & (A13 == 1) & Closeup), STOCK, IF(((DALDARA == 15) & (A14 == 1) & Closeup), STOCK, IF(((DALDARA == 16) & (A15 == 1) & Closeup), STOCK, IF(((DALDARA == 17) & (A16 == 1) & Closeup), STOCK, IF(((DALDARA == 18) & (A17 == 1) & Closeup), STOCK, IF(((DALDARA == 19) & (A18 == 1) & Closeup), STOCK, IF(((DALDARA == 20) & (A19 == 1) & Closeup), STOCK, IF(((DALDARA == 21) & (A20 == 1) & Closeup), STOCK, double.NaN)))))))))))))))))))));
AA3.Name = "AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");;
 // Completes the four-way split: the measure is bullish and the close is below the prior close, so
 // the bar gets a blue brush and color.
 FormulaData AA4 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn), STOCK, IF(((DALDARA == 2) & (A1 == 1) & CloseDn), STOCK, IF(((DALDARA == 3) & (A2 == 1) & CloseDn), STOCK, IF(((DALDARA == 4) & (A3 == 1) & CloseDn), STOCK, IF(((DALDARA == 5) & (A4 == 1) & CloseDn), STOCK, IF(((DALDARA == 6) & (A5 == 1) & CloseDn), STOCK, IF(((DALDARA == 7) & (A6 == 1) & CloseDn), STOCK, IF(((DALDARA == 8) & (A7 == 1) & CloseDn), STOCK, IF(((DALDARA == 9) & (A8 == 1) & CloseDn), STOCK, IF(((DALDARA == 10) & (A9 == 1) & CloseDn), STOCK, IF(((DALDARA == 11) & (A10 == 1) & CloseDn), STOCK, IF(((DALDARA == 12) & (A11 == 1) & CloseDn), STOCK, IF(((DALDARA == 13) & (A12 == 1) & CloseDn), STOCK, IF(((DALDARA == 14) & (A13 == 1) & CloseDn), STOCK, IF(((DALDARA == 15) & (A14 == 1) & CloseDn), STOCK, IF(((DALDARA == 16) & (A15 == 1) & CloseDn), STOCK, IF(((DALDARA == 17) & (A16 == 1) & CloseDn), STOCK, IF(((DALDARA == 18) & (A17 == 1) & CloseDn), STOCK, IF(((DALDARA == 19) & (A18 == 1) & CloseDn), STOCK, IF(((DALDARA == 20) & (A19 == 1) & CloseDn), STOCK, IF(((DALDARA == 21) & (A20 == 1) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
AA4.Name = "AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");;
 // DALDARA 22 colors by where the close sits against the band between DD and DD1. A close exactly on
 // PLmn, or on PLmx when the two differ, meets none of AA5 to AA10 and is not painted.
 FormulaData AA5 = IF(((DALDARA == 22) & (CLOSE < PLmn) & Closeup), STOCK, double.NaN);
AA5.Name = "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");;
 FormulaData AA6 = IF(((DALDARA == 22) & (CLOSE < PLmn) & CloseDn), STOCK, double.NaN);
AA6.Name = "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");;
 // The test uses >=, so a close equal to PLmx counts as above. When DD equals DD1, PLmn equals
 // PLmx and such a close goes to AA7 or AA8.
 FormulaData AA7 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & Closeup), STOCK, double.NaN);
AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");;
 FormulaData AA8 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn), STOCK, double.NaN);
AA8.Name = "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");;
 // Example: DD = 101 and DD1 = 99 give PLmn = 99 and PLmx = 101. A close of 100 paints gold, a
 // close of 101 paints blue through AA7 or AA8, and a close of 99 paints nothing.
 FormulaData AA9 = IF(((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & Closeup), STOCK, double.NaN);
AA9.Name = "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");;
 FormulaData AA10 = IF(((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & CloseDn), STOCK, double.NaN);
AA10.Name = "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");;
 // DALDARA 23 does the same against the band between Tenkan and Kijun, with the same gaps at a close
 // equal to MnTK.
 FormulaData AA11 = IF(((DALDARA == 23) & (CLOSE < MnTK) & Closeup), STOCK, double.NaN);
AA11.Name = "AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");;
 FormulaData AA12 = IF(((DALDARA == 23) & (CLOSE < MnTK) & CloseDn), STOCK, double.NaN);
AA12.Name = "AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");;
 // Mirrors AA7: a close equal to MxTK, including the case where Tenkan equals Kijun, counts as at
 // or above the band.
 FormulaData AA13 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & Closeup), STOCK, double.NaN);
AA13.Name = "AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");;
 FormulaData AA14 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn), STOCK, double.NaN);
AA14.Name = "AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");;
 FormulaData AA15 = IF(((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & Closeup), STOCK, double.NaN);
AA15.Name = "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");;
 FormulaData AA16 = IF(((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & CloseDn), STOCK, double.NaN);
AA16.Name = "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); SETTEXTVISIBLE(AA1, false);SETTEXTVISIBLE(AA2, false);SETTEXTVISIBLE(AA3, false);SETTEXTVISIBLE(AA4, false);SETTEXTVISIBLE(AA5, false);SETTEXTVISIBLE(AA6, false);SETTEXTVISIBLE(AA7, false);SETTEXTVISIBLE(AA8, false);SETTEXTVISIBLE(AA9, false);SETTEXTVISIBLE(AA10, false);SETTEXTVISIBLE(AA11, false);SETTEXTVISIBLE(AA12, false);SETTEXTVISIBLE(AA13, false);SETTEXTVISIBLE(AA14, false);SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16, false);

            // The order of the array fixes the order of the output series. Base, TR, the PB
            // averages, the An flags and Total shape these outputs but are not returned
            // themselves.
            return new FormulaPackage(new FormulaData[]  { 
UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLR1, FILLR2, FILLR3, FILLR4, FILLR5, FILLR6, DD, DD1, WD, FILLR7, FILLR8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
             },"");
            //************************************************
            //
            //  FORMULA SCRIPT END 
            //
            //************************************************
        }

        public override string LongName
        { 
            // A fixed display label that overrides the one from the base class.
            get { return @"Clouds"; }
        }
        public override string Description
        {
            get { return @""; }
        }
    }
}

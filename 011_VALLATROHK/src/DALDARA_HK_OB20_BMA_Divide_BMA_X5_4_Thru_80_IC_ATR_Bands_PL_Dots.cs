/*
 * Builds a chart indicator from a symbol's price series and returns the lines, fills and coloured
 * bars to plot. Bands are drawn at fixed multiples of a 60-bar average of ATR(10) around a
 * smoothed typical-price line. Ichimoku-style lines and cloud fills are added, with short
 * typical-price averages and fills for their direction. The constructor registers the inputs, and
 * Run reads them and builds each series from ones made earlier in the same call. DALDARA picks how
 * bars are coloured: modes 1–21 use twenty Butterworth-filter comparisons or their count, and
 * modes 22 and 23 use where the close sits against a band.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// A formula with no state of its own beyond its input fields; Run does all the work on each
    /// call and returns a FormulaPackage.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X5_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price moving average behind MID, and through it behind Base and
        /// every band.
        /// </summary>
        public Double BBN;
        public Double P1;
        public Double P2;
        /// <summary>
        /// Lookback for Tenkan's high/low midpoint.
        /// </summary>
        public Double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. It also sets the shift of both Senkou spans and Chikou, and SenkouB
        /// uses twice this length.
        /// </summary>
        public Double KIJUNPERIOD;
        /// <summary>
        /// Run plots Chikou only when this is not 0; at 0 the whole Chikou series is NaN.
        /// </summary>
        public Double CHIKOU_PLT;
        /// <summary>
        /// Candle mode for AA25–AA40. Value 1 uses the Total count, 2–21 use flags AA1–AA20, 22
        /// uses the PLmn/PLmx band and 23 the Tenkan/Kijun band. Any other value leaves all sixteen
        /// candle series NaN.
        /// </summary>
        public Double DALDARA;


        /// <summary>
        /// Registers the seven inputs by name, each with a default and two further numeric strings.
        /// DALDARA's default of 2 and its span of 0 to 23 cover every mode Run tests.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X5_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "");
            base.AddParam("P1", "1", ".8", "3", "");
            base.AddParam("P2", "2", "1.8", "4", "");
            base.AddParam("TenkanPeriod", "9", "0", "100", "");
            base.AddParam("KijunPeriod", "26", "0", "100", "");
            base.AddParam("Chikou_Plt", "0", "0", "1", "");
            base.AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series in dependency order: bands, then the Ichimoku lines and fills, then
        /// the short averages, filters, flags and candle modes. Only the series placed in the
        /// returned array reach the chart.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series such as H, L, C, OPEN or CLOSE is used below.
            base.DataProvider = DP;

            // A one-bar REF shift means the value at each bar is the BBN-bar average of (H+L+C)/3
            // ending on the previous bar. The current bar's own prices therefore never enter MID.
            FormulaData MID = (REF(MA(((H + L + C) / 3), BBN), 1));
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over 60 bars, so the bands' centre lags price by two stacked
            // averages.
            FormulaData Base = (MA(MID, 60)); Base.Name = "Base";
            FormulaData A = ((1) * ATR(10)); A.Name = "A";
            // TR is a 60-bar average of ATR(10); the multiplier of 1 on the line above leaves ATR
            // unchanged.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // Each band is Base plus or minus a fixed multiple of TR. With Base 100 and TR 2: UB1
            // 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and LB1–LB4 fall by the same amounts
            // below 100.
            FormulaData UB4 = (Base + ((6.85) * TR)); UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = (Base + ((4.25) * TR)); UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = (Base + ((2.618) * TR)); UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = (Base + ((1.618) * TR)); UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen carries Base's values under its own name and style, so Base itself is never
            // placed in the output.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = (Base - ((1.618) * TR)); LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = (Base - ((2.618) * TR)); LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = (Base - ((4.25) * TR)); LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = (Base - ((6.85) * TR)); LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. If the high over
            // 9 bars is 110 and the low is 100, Tenkan is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative offset reads the close KIJUNPERIOD bars later, so each close is drawn
            // that many bars earlier. CHIKOU_PLT is a plain number, so this choice is made once
            // for the whole series.
            FormulaData Chikou = (IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD))); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // The lower and upper of Tenkan and Kijun; they bound the AA and BB fills and the band
            // used by mode 23.
            FormulaData MnTK = (MIN(Tenkan, Kijun)); MnTK.Name = "MnTK";
            FormulaData MxTK = (MAX(Tenkan, Kijun)); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // A positive offset takes the value KIJUNPERIOD bars back. With 26, the span at bar t
            // is the Tenkan/Kijun midpoint from bar t−26.
            FormulaData SenkouA = (REF((Tenkan + Kijun) / 2, KIJUNPERIOD)); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // The high/low midpoint over 2×KIJUNPERIOD bars, shifted back KIJUNPERIOD. With 26
            // this is the 52-bar range midpoint from 26 bars earlier.
            FormulaData SenkouB = (REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD)); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // The cloud's bottom and top, used by the AA and BB fills.
            FormulaData MnSAB = (MIN(SenkouA, SenkouB)); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = (MAX(SenkouA, SenkouB)); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            // AA fills only where both Tenkan and Kijun are above the whole cloud, between the
            // lower of the pair and the cloud top. BB is the mirror case, filling only where both
            // are below the cloud, between the higher of the pair and the cloud bottom.
            FormulaData AA = (FILLRGN((MnTK >  MxSAB), MnTK, MxSAB)); AA.SetAttrs("Brush#307FFF00");
            FormulaData BB = (FILLRGN((MxTK <  MnSAB), MxTK, MnSAB)); BB.SetAttrs("Brush#30F4A460");
            // CC and DDFill use strict comparisons, so a bar where SenkouA equals SenkouB gets
            // neither fill.
            FormulaData CC = (FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB)); CC.SetAttrs("Brush#300000FF");
            FormulaData DDFill = (FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB)); DDFill.SetAttrs("Brush#30FF0000");
            // Likewise, a bar where Tenkan equals Kijun gets neither EE nor FF.
            FormulaData EE = (FILLRGN((Tenkan > Kijun), Tenkan, Kijun)); EE.SetAttrs("Brush#3500FFFF");
            FormulaData FF = (FILLRGN((Kijun > Tenkan), Tenkan, Kijun)); FF.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // A 3-bar typical-price average lagged one bar. DD1 holds the same value one bar
            // further back, so DD against DD1 shows whether this average rose or fell.
            FormulaData DD = (REF(MA(((H + L + C) / 3), 3), 1)); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = (REF(DD, 1)); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same construction over 15 bars.
            FormulaData WD = (REF(MA(((H + L + C) / 3), 15), 1)); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1, the band that mode 22 compares
            // closes with.
            FormulaData PLmx = (MAX(DD, DD1)); PLmx.Name = "PLmx";
            FormulaData PLmn = (MIN(DD, DD1)); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Fills between DD and DD1 in one brush when DD rose and another when it fell. Equal
            // values fill neither.
            FormulaData OB11_3 = (FILLRGN((DD > DD1), DD, DD1)); OB11_3.SetAttrs("Brush#5000FF00");
            FormulaData OB11_5 = (FILLRGN((DD < DD1), DD, DD1)); OB11_5.SetAttrs("Brush#80008000");

            // Each filter smooths the open/close midpoint. B1–B20 use periods 4 to 80 in steps of
            // 4, and B21–B36 use 100 to 400 in steps of 20.
            FormulaData B1 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 4)); B1.Name = "B1";
            FormulaData B2 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 8)); B2.Name = "B2";
            FormulaData B3 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 12)); B3.Name = "B3";
            FormulaData B4 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 16)); B4.Name = "B4";
            FormulaData B5 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 20)); B5.Name = "B5";
            FormulaData B6 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 24)); B6.Name = "B6";
            FormulaData B7 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 28)); B7.Name = "B7";
            FormulaData B8 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 32)); B8.Name = "B8";
            FormulaData B9 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 36)); B9.Name = "B9";
            FormulaData B10 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 40)); B10.Name = "B10";
            FormulaData B11 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 44)); B11.Name = "B11";
            FormulaData B12 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 48)); B12.Name = "B12";
            FormulaData B13 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 52)); B13.Name = "B13";
            FormulaData B14 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 56)); B14.Name = "B14";
            FormulaData B15 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 60)); B15.Name = "B15";
            FormulaData B16 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 64)); B16.Name = "B16";
            FormulaData B17 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 68)); B17.Name = "B17";
            FormulaData B18 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 72)); B18.Name = "B18";
            FormulaData B19 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 76)); B19.Name = "B19";
            FormulaData B20 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 80)); B20.Name = "B20";
            FormulaData B21 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 100)); B21.Name = "B21";
            FormulaData B22 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 120)); B22.Name = "B22";
            FormulaData B23 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 140)); B23.Name = "B23";
            FormulaData B24 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 160)); B24.Name = "B24";
            FormulaData B25 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 180)); B25.Name = "B25";
            FormulaData B26 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 200)); B26.Name = "B26";
            FormulaData B27 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 220)); B27.Name = "B27";
            FormulaData B28 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 240)); B28.Name = "B28";
            FormulaData B29 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 260)); B29.Name = "B29";
            FormulaData B30 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 280)); B30.Name = "B30";
            FormulaData B31 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 300)); B31.Name = "B31";
            FormulaData B32 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 320)); B32.Name = "B32";
            FormulaData B33 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 340)); B33.Name = "B33";
            FormulaData B34 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 360)); B34.Name = "B34";
            FormulaData B35 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 380)); B35.Name = "B35";
            FormulaData B36 = (BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 400)); B36.Name = "B36";



            #region test
            // Each flag AAk compares filter Bk with the filter of five times its period. AA1–AA4
            // divide by B5, B10, B15 and B20; AA5–AA20 divide by B21–B36. For example, AA7 is B7
            // (period 28) over B23 (period 140). A quotient above 1 gives 1, which for positive
            // values means the shorter filter is higher; equal filters give 0.
            FormulaData AA1 = (IF((B1 / B5 > 1), 1, 0)); AA1.Name = "A1";
            FormulaData AA2 = (IF((B2 / B10 > 1), 1, 0)); AA2.Name = "A2";
            FormulaData AA3 = (IF((B3 / B15 > 1), 1, 0)); AA3.Name = "A3";
            FormulaData AA4 = (IF((B4 / B20 > 1), 1, 0)); AA4.Name = "A4";
            FormulaData AA5 = (IF((B5 / B21 > 1), 1, 0)); AA5.Name = "A5";
            FormulaData AA6 = (IF((B6 / B22 > 1), 1, 0)); AA6.Name = "A6";
            FormulaData AA7 = (IF((B7 / B23 > 1), 1, 0)); AA7.Name = "A7";
            FormulaData AA8 = (IF((B8 / B24 > 1), 1, 0)); AA8.Name = "A8";
            FormulaData AA9 = (IF((B9 / B25 > 1), 1, 0)); AA9.Name = "A9";
            FormulaData AA10 = (IF((B10 / B26 > 1), 1, 0)); AA10.Name = "A10";
            FormulaData AA11 = (IF((B11 / B27 > 1), 1, 0)); AA11.Name = "A11";
            FormulaData AA12 = (IF((B12 / B28 > 1), 1, 0)); AA12.Name = "A12";
            FormulaData AA13 = (IF((B13 / B29 > 1), 1, 0)); AA13.Name = "A13";
            FormulaData AA14 = (IF((B14 / B30 > 1), 1, 0)); AA14.Name = "A14";
            FormulaData AA15 = (IF((B15 / B31 > 1), 1, 0)); AA15.Name = "A15";
            FormulaData AA16 = (IF((B16 / B32 > 1), 1, 0)); AA16.Name = "A16";
            FormulaData AA17 = (IF((B17 / B33 > 1), 1, 0)); AA17.Name = "A17";
            FormulaData AA18 = (IF((B18 / B34 > 1), 1, 0)); AA18.Name = "A18";
            FormulaData AA19 = (IF((B19 / B35 > 1), 1, 0)); AA19.Name = "A19";
            FormulaData AA20 = (IF((B20 / B36 > 1), 1, 0)); AA20.Name = "A20";
            // Counts how many of the twenty flags are 1, so Total runs from 0 to 20. If 13 short
            // filters are above their long partners, Total is 13.
            FormulaData AA21 = (AA1 + AA2 + AA3 + AA4 + AA5 + AA6 + AA7 + AA8 + AA9 + AA10 + AA11 + AA12 + AA13 + AA14 + AA15 + AA16 + AA17 + AA18 + AA19 + AA20); AA21.Name = "Total";
            AA21.SetAttrs("Width3,ColorBlack");
            FormulaData AA22 = (MA(AA21, 5)); AA22.Name = "TotalA";
            AA22.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up. Where both closes exist, exactly one of Closeup and
            // CloseDn is true.
            FormulaData AA23 = (CLOSE >= REF(CLOSE, 1)); AA23.Name = "Closeup";
            FormulaData AA24 = (CLOSE < REF(CLOSE, 1)); AA24.Name = "CloseDn";

            // Because DALDARA is a single number, at most one branch of this chain can match, and
            // every other bar yields NaN. In mode 1 the test is Total dropping below its previous
            // bar's value; in mode k from 2 to 21 the test is flag AA(k−1) being 0. This series
            // shows the bar only on an up or unchanged close. For example, with DALDARA 4 and B3
            // below B15, a rising bar is drawn with a white brush and a dark-red outline.
            FormulaData AA25 = (IF((DALDARA == 1) & ((AA21 < REF(AA21, 1)) & AA23), STOCK,
                                 IF((DALDARA == 2) & (AA1 == 0) & AA23, STOCK,
                                 IF((DALDARA == 3) & (AA2 == 0) & AA23, STOCK,
                                 IF((DALDARA == 4) & (AA3 == 0) & AA23, STOCK,
                                 IF((DALDARA == 5) & (AA4 == 0) & AA23, STOCK,
                                 IF((DALDARA == 6) & (AA5 == 0) & AA23, STOCK,
                                 IF((DALDARA == 7) & (AA6 == 0) & AA23, STOCK,
                                 IF((DALDARA == 8) & (AA7 == 0) & AA23, STOCK,
                                 IF((DALDARA == 9) & (AA8 == 0) & AA23, STOCK,
                                 IF((DALDARA == 10) & (AA9 == 0) & AA23, STOCK,
                                 IF((DALDARA == 11) & (AA10 == 0) & AA23, STOCK,
                                 IF((DALDARA == 12) & (AA11 == 0) & AA23, STOCK,
                                 IF((DALDARA == 13) & (AA12 == 0) & AA23, STOCK,
                                 IF((DALDARA == 14) & (AA13 == 0) & AA23, STOCK,
                                 IF((DALDARA == 15) & (AA14 == 0) & AA23, STOCK,
                                 IF((DALDARA == 16) & (AA15 == 0) & AA23, STOCK,
                                 IF((DALDARA == 17) & (AA16 == 0) & AA23, STOCK,
                                 IF((DALDARA == 18) & (AA17 == 0) & AA23, STOCK,
                                 IF((DALDARA == 19) & (AA18 == 0) & AA23, STOCK,
                                 IF((DALDARA == 20) & (AA19 == 0) & AA23, STOCK,
                                 IF((DALDARA == 21) & (AA20 == 0) & AA23, STOCK,
                                                                 double.NaN     ))))))))))))))))))))));
            AA25.Name = "AA1"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // The same tests as AA25, but on a down close, drawn filled dark red.
            FormulaData AA26 = (IF((DALDARA == 1) & ((AA21 < REF(AA21, 1)) & AA24), STOCK,
                                 IF((DALDARA == 2) & (AA1 == 0) & AA24, STOCK,
                                 IF((DALDARA == 3) & (AA2 == 0) & AA24, STOCK,
                                 IF((DALDARA == 4) & (AA3 == 0) & AA24, STOCK,
                                 IF((DALDARA == 5) & (AA4 == 0) & AA24, STOCK,
                                 IF((DALDARA == 6) & (AA5 == 0) & AA24, STOCK,
                                 IF((DALDARA == 7) & (AA6 == 0) & AA24, STOCK,
                                 IF((DALDARA == 8) & (AA7 == 0) & AA24, STOCK,
                                 IF((DALDARA == 9) & (AA8 == 0) & AA24, STOCK,
                                 IF((DALDARA == 10) & (AA9 == 0) & AA24, STOCK,
                                 IF((DALDARA == 11) & (AA10 == 0) & AA24, STOCK,
                                 IF((DALDARA == 12) & (AA11 == 0) & AA24, STOCK,
                                 IF((DALDARA == 13) & (AA12 == 0) & AA24, STOCK,
                                 IF((DALDARA == 14) & (AA13 == 0) & AA24, STOCK,
                                 IF((DALDARA == 15) & (AA14 == 0) & AA24, STOCK,
                                 IF((DALDARA == 16) & (AA15 == 0) & AA24, STOCK,
                                 IF((DALDARA == 17) & (AA16 == 0) & AA24, STOCK,
                                 IF((DALDARA == 18) & (AA17 == 0) & AA24, STOCK,
                                 IF((DALDARA == 19) & (AA18 == 0) & AA24, STOCK,
                                 IF((DALDARA == 20) & (AA19 == 0) & AA24, STOCK,
                                 IF((DALDARA == 21) & (AA20 == 0) & AA24, STOCK,
                                                                 double.NaN     ))))))))))))))))))))));
            AA26.Name = "AA2"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The complementary tests: in mode 1 Total not falling, in modes 2–21 the chosen flag
            // being 1, each on an up or unchanged close. Together with AA25 and AA26, every bar
            // with defined inputs lands in exactly one of the four series.
            FormulaData AA27 = (IF((DALDARA == 1) & ((AA21 >= REF(AA21, 1)) & AA23), STOCK,
                                  IF((DALDARA == 2) & (AA1 == 1) & AA23, STOCK,
                                  IF((DALDARA == 3) & (AA2 == 1) & AA23, STOCK,
                                  IF((DALDARA == 4) & (AA3 == 1) & AA23, STOCK,
                                  IF((DALDARA == 5) & (AA4 == 1) & AA23, STOCK,
                                  IF((DALDARA == 6) & (AA5 == 1) & AA23, STOCK,
                                  IF((DALDARA == 7) & (AA6 == 1) & AA23, STOCK,
                                  IF((DALDARA == 8) & (AA7 == 1) & AA23, STOCK,
                                  IF((DALDARA == 9) & (AA8 == 1) & AA23, STOCK,
                                  IF((DALDARA == 10) & (AA9 == 1) & AA23, STOCK,
                                  IF((DALDARA == 11) & (AA10 == 1) & AA23, STOCK,
                                  IF((DALDARA == 12) & (AA11 == 1) & AA23, STOCK,
                                  IF((DALDARA == 13) & (AA12 == 1) & AA23, STOCK,
                                  IF((DALDARA == 14) & (AA13 == 1) & AA23, STOCK,
                                  IF((DALDARA == 15) & (AA14 == 1) & AA23, STOCK,
                                  IF((DALDARA == 16) & (AA15 == 1) & AA23, STOCK,
                                  IF((DALDARA == 17) & (AA16 == 1) & AA23, STOCK,
                                  IF((DALDARA == 18) & (AA17 == 1) & AA23, STOCK,
                                  IF((DALDARA == 19) & (AA18 == 1) & AA23, STOCK,
                                  IF((DALDARA == 20) & (AA19 == 1) & AA23, STOCK,
                                  IF((DALDARA == 21) & (AA20 == 1) & AA23, STOCK,
                                                                  double.NaN     ))))))))))))))))))))));
            AA27.Name = "AA3"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Flag 1, or Total not falling, on a down close, drawn filled blue.
            FormulaData AA28 = (IF((DALDARA == 1) & ((AA21 >= REF(AA21, 1)) & AA24), STOCK,
                                  IF((DALDARA == 2) & (AA1 == 1) & AA24, STOCK,
                                  IF((DALDARA == 3) & (AA2 == 1) & AA24, STOCK,
                                  IF((DALDARA == 4) & (AA3 == 1) & AA24, STOCK,
                                  IF((DALDARA == 5) & (AA4 == 1) & AA24, STOCK,
                                  IF((DALDARA == 6) & (AA5 == 1) & AA24, STOCK,
                                  IF((DALDARA == 7) & (AA6 == 1) & AA24, STOCK,
                                  IF((DALDARA == 8) & (AA7 == 1) & AA24, STOCK,
                                  IF((DALDARA == 9) & (AA8 == 1) & AA24, STOCK,
                                  IF((DALDARA == 10) & (AA9 == 1) & AA24, STOCK,
                                  IF((DALDARA == 11) & (AA10 == 1) & AA24, STOCK,
                                  IF((DALDARA == 12) & (AA11 == 1) & AA24, STOCK,
                                  IF((DALDARA == 13) & (AA12 == 1) & AA24, STOCK,
                                  IF((DALDARA == 14) & (AA13 == 1) & AA24, STOCK,
                                  IF((DALDARA == 15) & (AA14 == 1) & AA24, STOCK,
                                  IF((DALDARA == 16) & (AA15 == 1) & AA24, STOCK,
                                  IF((DALDARA == 17) & (AA16 == 1) & AA24, STOCK,
                                  IF((DALDARA == 18) & (AA17 == 1) & AA24, STOCK,
                                  IF((DALDARA == 19) & (AA18 == 1) & AA24, STOCK,
                                  IF((DALDARA == 20) & (AA19 == 1) & AA24, STOCK,
                                  IF((DALDARA == 21) & (AA20 == 1) & AA24, STOCK,
                                                                      double.NaN))))))))))))))))))))));
            AA28.Name = "AA4"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 compares the close with the band between the 3-bar average and its previous
            // value. Bars below PLmn or at or above PLmx get red or blue; a close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA29 = (IF((DALDARA == 22) & (CLOSE < PLmn) & AA23, STOCK, double.NaN)); AA29.Name = "AA5"; AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Each colour is split by close direction: a white brush marks an up or unchanged
            // close and a filled brush a down close. With DD 101 and DD1 99, a close of 98 is red,
            // 100 is gold and 101 is blue.
            FormulaData AA30 = (IF((DALDARA == 22) & (CLOSE < PLmn) & AA24, STOCK, double.NaN)); AA30.Name = "AA6"; AA30.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA31 = (IF((DALDARA == 22) & (CLOSE >= PLmx) & AA23, STOCK, double.NaN)); AA31.Name = "AA7"; AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA32 = (IF((DALDARA == 22) & (CLOSE >= PLmx) & AA24, STOCK, double.NaN)); AA32.Name = "AA8"; AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA33 = (IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & AA23, STOCK, double.NaN)); AA33.Name = "AA9"; AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA34 = (IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & AA24, STOCK, double.NaN)); AA34.Name = "AA10"; AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 does the same against the Tenkan/Kijun band. A close exactly on MnTK,
            // below MxTK, is gold.
            FormulaData AA35 = (IF((DALDARA == 23) & (CLOSE < MnTK) & AA23, STOCK, double.NaN)); AA35.Name = "AA11"; AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Here the band is Tenkan and Kijun. With Tenkan 105 and Kijun 102, a close of 101 is
            // red, 103 is gold and 105 is blue, each split by close direction as in mode 22.
            FormulaData AA36 = (IF((DALDARA == 23) & (CLOSE < MnTK) & AA24, STOCK, double.NaN)); AA36.Name = "AA12"; AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA37 = (IF((DALDARA == 23) & (CLOSE >= MxTK) & AA23, STOCK, double.NaN)); AA37.Name = "AA13"; AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA38 = (IF((DALDARA == 23) & (CLOSE >= MxTK) & AA24, STOCK, double.NaN)); AA38.Name = "AA14"; AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA39 = (IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & AA23, STOCK, double.NaN)); AA39.Name = "AA15"; AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA40 = (IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & AA24, STOCK, double.NaN)); AA40.Name = "AA16"; AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Text display is switched off for all sixteen candle series.
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);
            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA32, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false);
            SETTEXTVISIBLE(AA35, false);
            SETTEXTVISIBLE(AA36, false);
            SETTEXTVISIBLE(AA37, false);
            SETTEXTVISIBLE(AA38, false);
            SETTEXTVISIBLE(AA39, false);
            SETTEXTVISIBLE(AA40, false);
            #endregion

            // The 41 series are grouped in order: the bands and Ichimoku lines, the six cloud
            // fills, the short averages with their fills, and the sixteen candle series.
            // Intermediates such as MID, Base, TR, the filters and the flags only feed these and
            // are not returned.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                                                          AA, BB, CC, DDFill, EE, FF,
                                                          DD, DD1, WD, OB11_3, OB11_5,
                                                          AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40}, "");
        }

        /// <summary>
        /// The display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

/*
 * Draws a price overlay made of volatility bands, Ichimoku-style lines and shaded regions, a short
 * pivot band and coloured price bars. Run builds every series from the bar data reached through
 * DataProvider, so that assignment has to come before any use of H, L, C, OPEN or CLOSE. The
 * parameter fields set the lookbacks and whether the lagging line is shown. DALDARA picks which
 * single colouring rule paints the bars. Later series are built from earlier ones, so the order of
 * statements matters, and only the series listed in the returned package reach the chart.
 */
using System.IO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    #region File Hook

    /// <summary>
    /// Tagged with the HK category. All output comes from a single pass of Run.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        #region Formula

        /// <summary>
        /// Run reads these fields. BBN sets the length of the typical-price average, TENKANPERIOD
        /// and KIJUNPERIOD set the Ichimoku lookbacks, CHIKOU_PLT switches the lagging line (0
        /// hides it), and DALDARA picks the bar-colouring rule from 0 to 23.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers one parameter per field, in the same order as the field declaration.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // The three numeric strings after each name read as default, lower limit and upper
            // limit. For example, BBN defaults to 60 and is held within 10 to 100.
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.UNKNOWN);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.UNKNOWN);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.UNKNOWN);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.UNKNOWN);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.UNKNOWN);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.UNKNOWN);
            // DALDARA defaults to 2, which colours bars by A1, the comparison of the 5-period and
            // 10-period filters. Its range of 0 to 23 matches the rules coded in Run, and 0
            // selects none of them.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.UNKNOWN);
        }

        /// <summary>
        /// Each FormulaData holds a value for every bar, so the arithmetic, comparisons and IF
        /// below work bar by bar. Every series is built only after the series it depends on.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Has to be set first, because every price series used below (H, L, C, OPEN, CLOSE,
            // STOCK) is read through this provider.
            base.DataProvider = DP;
            // Averages the typical price (H + L + C) / 3 over BBN bars, then REF shifts it back
            // one bar so each bar uses the previous bar's average. MID itself is not returned; it
            // only feeds Base.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, whatever BBN is. Every band line below
            // is an offset from Base.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            // A is the 10-bar ATR; the factor of 1.0 leaves the values unchanged.
            FormulaData A = 1.0 * ATR(10); A.Name = "A";
            // TR averages that ATR over 60 bars, giving the width unit that each band multiplier
            // scales.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // The upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 times TR. With Base 100
            // and TR 2 they are 113.7, 108.5, 105.236 and 103.236, and the lower bands mirror them
            // at 86.3, 91.5, 94.764 and 96.764.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.250 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.6180 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.6180 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen takes its values from a clone of Base and is named and styled as the visible
            // centre line. Base itself is not in the returned package.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.6180 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.6180 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.250 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. With a 9-bar high of 110 and low of 100 it is 105. Kijun on the next line does
            // the same over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0, every value is NaN and no line is drawn. Otherwise REF gets a
            // negative offset, the opposite direction from REF(CLOSE, 1) used later for the
            // previous close, so each bar shows the close KIJUNPERIOD bars ahead of it.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and the upper of Tenkan and Kijun on each bar. They
            // bound the Tenkan/Kijun shading and the gold zone for DALDARA 23.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun, and REF shifts the result KIJUNPERIOD bars back.
            // With the default of 26, each bar shows the value computed 26 bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue"); 
            // SenkouB is the midpoint of the high/low range over twice KIJUNPERIOD (52 by
            // default). It is shifted by the same KIJUNPERIOD as SenkouA so the two lines stay
            // aligned.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            // Shades between MnTK and MxSAB only where even the lower of Tenkan and Kijun is above
            // the higher Senkou line, so the whole Tenkan/Kijun pair sits over the Senkou band.
            // The next fill covers the opposite case, where the pair sits wholly beneath it.
            FormulaData Cloud_lgW = FILLRGN(((MnTK) > (MxSAB)), MnTK, MxSAB); Cloud_lgW.SetAttrs("Brush#307FFF00");
            FormulaData Cloud_OrgW = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); Cloud_OrgW.SetAttrs("Brush#30F4A460");
            // These two fills share the SenkouA and SenkouB edges and split on which line is
            // higher. Where the two lines are equal, neither condition holds, so that bar is not
            // shaded.
            FormulaData Cloud_Dn = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); Cloud_Dn.SetAttrs("Brush#300000FF");
            FormulaData Cloud_Up = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); Cloud_Up.SetAttrs("Brush#30FF0000");
            // Same split for Tenkan against Kijun; a tie leaves the bar unshaded.
            FormulaData Cloud_Up2 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); Cloud_Up2.SetAttrs("Brush#3500FFFF");
            FormulaData Cloud_Dn2 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); Cloud_Dn2.SetAttrs("Brush#30FF00FF");

            // Switches off the text display of the Ichimoku lines; the lines are still in the
            // returned package.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // DD is the 3-bar typical-price average shifted back one bar, and DD1 shifts it one
            // bar further, so each bar compares the last two DD values. WD does the same with a
            // 15-bar average.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn put DD and DD1 in order on each bar and form the band that DALDARA 22
            // colours against. When DD equals DD1 the band has no width.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Shades between DD and DD1, one fill for DD above DD1 and one for DD below it. Equal
            // values get neither fill.
            FormulaData Cloud_Up3 = FILLRGN((DD > DD1), DD, DD1); Cloud_Up3.SetAttrs("Brush#5000FF00");
            FormulaData Cloud_Dn3 = FILLRGN((DD < DD1), DD, DD1); Cloud_Dn3.SetAttrs("Brush#80008000");

            // Builds two-pole Butterworth filters of the open/close midpoint. B1 to B20 use period
            // 5n, so B1 is 5 and B20 is 100.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);B1.Name="B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);B2.Name="B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);B4.Name="B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);B5.Name="B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,30);B6.Name="B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);B8.Name="B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);B9.Name="B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);B10.Name="B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);B11.Name="B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);B12.Name="B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);B13.Name="B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);B14.Name="B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);B15.Name="B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);B16.Name="B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);B17.Name="B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);B18.Name="B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);B19.Name="B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);B20.Name="B20";
            // From B21 the step widens to 10, so B21 to B30 run from 110 to 200.
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 110);
            B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 130);
            B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 140);
            B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
            B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
            B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 170);
            B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
            B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 190);
            B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            B30.Name = "B30";
            // Each flag An is 1 when the period-5n filter is strictly above the filter with twice
            // that period, and 0 otherwise, including on a tie. A1 to A10 find that partner at
            // B(2n); for example, A3 compares 15 with 30.
            FormulaData A1 = IF(((B1 - B2) > 0), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(((B2 - B4) > 0), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(((B3 - B6) > 0), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(((B4 - B8) > 0), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(((B5 - B10) > 0), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(((B6 - B12) > 0), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(((B7 - B14) > 0), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(((B8 - B16) > 0), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(((B9 - B18) > 0), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(((B10 - B20) > 0), 1, 0); A10.Name = "A10";
            // From A11 the partner index becomes n + 10, because B21 onward step by 10. A11 still
            // pairs 55 with 110, and A15 pairs 75 (B15) with 150 (B25).
            FormulaData A11 = IF(((B11 - B21) > 0), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(((B12 - B22) > 0), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(((B13 - B23) > 0), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(((B14 - B24) > 0), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(((B15 - B25) > 0), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(((B16 - B26) > 0), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(((B17 - B27) > 0), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(((B18 - B28) > 0), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(((B19 - B29) > 0), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(((B20 - B30) > 0), 1, 0); A20.Name = "A20";
            // The count of rising flags runs from 0 to 20. DALDARA 1 colours bars by whether this
            // count fell from the previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // An unchanged close counts as up. CloseDn is the strict opposite, so every colouring
            // rule below splits each zone into an up-close and a down-close series.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Bar colouring for DALDARA 1 to 21, hollow up-close bars. DALDARA 1 compares Total with the
            // previous bar; DALDARA n from 2 to 21 tests A(n-1), so DALDARA 2 uses A1 and DALDARA 21 uses A20.
            // An DALDARA of 0 matches no branch, so every bar is NaN and no colouring is drawn by AA1
            // to AA4.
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
           IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same DALDARA mapping as AA1 but for down-close bars. AA1 and AA2 split on Closeup versus
            // CloseDn, which are exact complements, so a bar with a previous close lands in only
            // one of them.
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
            IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 with the flag equal to 1, or Total not falling for DALDARA 1. Together AA1
            // to AA4 cover each bar once for a given DALDARA from 1 to 21, since each A is only ever 0
            // or 1.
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
             IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close counterpart of AA3: the same test of the flag equal to 1, or Total not
            // falling, drawn filled blue instead of hollow. For example, with DALDARA 4, a bar
            // where A3 is 1 and the close is below the previous close lands here.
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
             IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the short pivot band PLmn..PLmx instead of the filter
            // stack. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // AA5 and AA6 split closes below PLmn by up or down close, and AA7 and AA8 take closes
            // at or above PLmx. With PLmn 10 and PLmx 12, a close of 9.5 is red, 11 is gold and 12
            // is blue, so a bar falls in at most one zone.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When PLmn equals PLmx, this gold test can never pass, and a close on that value goes
            // to the blue pair instead.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the Tenkan/Kijun band MnTK..MxTK. As with DALDARA 22, a close exactly on
            // MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Same three-zone split as DALDARA 22 but on the Tenkan/Kijun band. For example, with
            // Tenkan 50 and Kijun 48, a close of 47 is red, 49 is gold and 50 is blue.
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK, so the gold tests in AA15 and AA16
            // cannot pass.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Switches off the text display for every colouring series; the series are still
            // returned below.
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


            // This list is all the chart receives. Intermediate series such as MID, Base, TR,
            // MnTK, the B filters, the A flags and Total are computed above but not listed here.
            return new FormulaPackage(new FormulaData[] { UB4 , UB3 , UB2 , UB1 , Cen , LB1 , LB2 , LB3 , LB4 , Tenkan , Kijun , Chikou , SenkouA , SenkouB , Cloud_lgW , Cloud_OrgW , Cloud_Dn , Cloud_Up , Cloud_Up2 , Cloud_Dn2 , DD , DD1 , WD , Cloud_Up3 , Cloud_Dn3 , AA1 , AA2 , AA3 , AA4 , AA5 , AA6 , AA7 , AA8 , AA9 , AA10 , AA11 , AA12 , AA13 , AA14 , AA15, AA16 }, "");
        }
        /// <summary>
        /// Display name of the formula. Description on the next line returns an empty string.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
    #endregion
}

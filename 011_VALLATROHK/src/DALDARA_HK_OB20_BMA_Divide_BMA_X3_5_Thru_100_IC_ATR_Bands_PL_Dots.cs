/*
 * Computes a price-overlay indicator from the bar data handed to Run. It builds volatility bands
 * around a smoothed typical-price average, Ichimoku-style lines with shaded clouds, a short
 * average band and sixteen bar-colour series. The constructor registers tunable parameters named
 * after the public fields, and Run reads TENKANPERIOD, KIJUNPERIOD, BBN, CHIKOU_PLT and DALDARA
 * while building its series. Run assigns the data provider first, then derives each series from
 * earlier ones in one forward pass. DALDARA picks one of four colouring schemes, and every colour
 * series outside that scheme stays NaN.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using UserCategoryAttribute = JalveVel.Edge.UserCategoryAttribute;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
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
        /// Bar count of the typical-price average behind MID; the constructor passes 60 as its
        /// default, with 10 and 100 alongside it.
        /// </summary>
        public double BBN;

        public double P1;

        public double P2;

        /// <summary>
        /// Look-back for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Look-back for Kijun, and also the shift applied to both Senkou lines and the Chikou
        /// offset; SenkouB's own high/low window is twice this value.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero hides the Chikou line by making every value NaN; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Compared with exact equality in every colour series, so a non-whole value matches no
        /// mode and leaves all sixteen colour series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers every tunable input as an auto-optimised parameter.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X3_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", @"60", "10", "100", "", FormulaParamType.AUTO_OPTIMIZE);
            AddParam("P1", @"1", ".8", "3", "", FormulaParamType.AUTO_OPTIMIZE);
            AddParam("P2", @"2", "1.8", "4", "", FormulaParamType.AUTO_OPTIMIZE);
            AddParam("TenkanPeriod", @"9", "0", "100", "", FormulaParamType.AUTO_OPTIMIZE);
            AddParam("KijunPeriod", @"26", "0", "100", "", FormulaParamType.AUTO_OPTIMIZE);
            AddParam("Chikou_Plt", @"0", "0", "1", "", FormulaParamType.AUTO_OPTIMIZE);
            // DALDARA selects the bar-colour mode. 1 uses the tally trend, 2 to 21 use flags A1 to
            // A20, 22 uses the 3-bar average band, and 23 uses the Tenkan/Kijun band. 0 turns bar
            // colouring off.
            AddParam("DALDARA", @"2", "0", "23", "", FormulaParamType.AUTO_OPTIMIZE);
        }

        /// <summary>
        /// Builds every series in dependency order and returns the plotted ones. REF with a
        /// positive offset reads earlier bars, so MID, DD and WD use only data up to the previous
        /// bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, because the H, L, C, OPEN, CLOSE and STOCK series used below are read
            // through the formula base.
            DataProvider = DP;
            // Averages the typical price (H + L + C) / 3 over BBN bars and shifts it one bar, so
            // the current bar's price never enters MID.
            FormulaData _MID = REF(MA((H + L + C) / 3, BBN), 1); _MID.Name = "MID"; _MID.SetAttrs("Width3,ColorBlue");
            // Smooths MID again over a fixed 60 bars; this double average is the centre of all
            // eight bands and of Cen.
            FormulaData _Base = MA(_MID, 60); _Base.Name = "Base";
            // Ten-bar ATR; the factor of 1 leaves it unchanged.
            FormulaData _A = (1) * ATR(10); _A.Name = "A";
            // Band unit: the 60-bar mean of ATR, which moves more slowly than ATR itself.
            FormulaData _TR = MA(_A, 60); _TR.Name = "TR";
            // Each band sits a fixed multiple of TR from Base: 1.618, 2.618, 4.25 and 6.85 on each
            // side. With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7,
            // and the lower bands mirror these below 100.
            FormulaData _UB4 = _Base + (6.85) * _TR; _UB4.Name = "UB4"; _UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(_UB4, false);
            FormulaData _UB3 = _Base + (4.25) * _TR; _UB3.Name = "UB3"; _UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(_UB3, false);
            FormulaData _UB2 = _Base + (2.618) * _TR; _UB2.Name = "UB2"; _UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(_UB2, false);
            FormulaData _UB1 = _Base + (1.618) * _TR; _UB1.Name = "UB1"; _UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(_UB1, false);
            // Plots Base under its own name and style; Base itself is not in the returned package.
            FormulaData _Cen = _Base.Clone(); _Cen.Name = "Cen"; _Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(_Cen, false);
            FormulaData _LB1 = _Base - (1.618) * _TR; _LB1.Name = "LB1"; _LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(_LB1, false);
            FormulaData _LB2 = _Base - (2.618) * _TR; _LB2.Name = "LB2"; _LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(_LB2, false);
            FormulaData _LB3 = _Base - (4.25) * _TR; _LB3.Name = "LB3"; _LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(_LB3, false);
            FormulaData _LB4 = _Base - (6.85) * _TR; _LB4.Name = "LB4"; _LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(_LB4, false);
            // Midpoint of the highest high and lowest low over the window; with a 9-bar high of
            // 110 and low of 100, Tenkan is 105.
            FormulaData _Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; _Tenkan.Name = "Tenkan"; _Tenkan.SetAttrs("ColorCyan");
            FormulaData _Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; _Kijun.Name = "Kijun"; _Kijun.SetAttrs("ColorMagenta");
            // REF with a negative offset shifts the close the other way from REF(C, 1), by
            // KIJUNPERIOD bars. CHIKOU_PLT is a plain double, so the test picks one branch for the
            // whole series.
            FormulaData _Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); _Chikou.Name = "Chikou"; _Chikou.SetAttrs("ColorBlack");
            // Lower and upper edge of the Tenkan/Kijun pair, used by the fills F1 and F2 and by
            // colouring mode 23.
            FormulaData _MnTK = MIN(_Tenkan, _Kijun); _MnTK.Name = "MnTK";
            FormulaData _MxTK = MAX(_Tenkan, _Kijun); _MxTK.Name = "MxTK";
            FormulaData _BLTK = (_Tenkan >= _Kijun); _BLTK.Name = "BLTK";
            FormulaData _BRTK = (_Tenkan < _Kijun); _BRTK.Name = "BRTK";
            // Takes the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier. SenkouB does the same
            // with a 2 * KIJUNPERIOD high/low midpoint, so with the default 26 it spans 52 bars
            // and is shifted by 26.
            FormulaData _SenkouA = REF((_Tenkan + _Kijun) / 2, KIJUNPERIOD); _SenkouA.Name = "SenkouA"; _SenkouA.SetAttrs("colorBlue");
            FormulaData _SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); _SenkouB.Name = "SenkouB"; _SenkouB.SetAttrs("Colorred");
            // Cloud bottom and top: whichever Senkou line is lower or higher on each bar.
            FormulaData _MnSAB = MIN(_SenkouA, _SenkouB); _MnSAB.Name = "MnSAB";
            FormulaData _MxSAB = MAX(_SenkouA, _SenkouB); _MxSAB.Name = "MxSAB";
            FormulaData _BLSAB = (_SenkouA >= _SenkouB); _BLSAB.Name = "BLSAB";
            FormulaData _BRSAB = (_SenkouA < _SenkouB); _BRSAB.Name = "BRSAB";
            // F1 shades from the pair's lower edge to the cloud top only while both Tenkan and
            // Kijun are above the whole cloud. F2 is the mirror case, shading from the pair's
            // upper edge to the cloud bottom while both are below it.
            FormulaData _F1 = FILLRGN(_MnTK > _MxSAB, _MnTK, _MxSAB); _F1.SetAttrs("Brush#307FFF00");
            FormulaData _F2 = FILLRGN(_MxTK < _MnSAB, _MxTK, _MnSAB); _F2.SetAttrs("Brush#30F4A460");
            // F3 and F4 shade between the Senkou lines with different brushes depending on which
            // line is higher; on bars where the lines are equal, neither condition holds.
            FormulaData _F3 = FILLRGN(_SenkouA > _SenkouB, _SenkouA, _SenkouB); _F3.SetAttrs("Brush#300000FF");
            FormulaData _F4 = FILLRGN(_SenkouB > _SenkouA, _SenkouA, _SenkouB); _F4.SetAttrs("Brush#30FF0000");
            // F5 and F6 do the same for Tenkan against Kijun.
            FormulaData _F5 = FILLRGN(_Tenkan > _Kijun, _Tenkan, _Kijun); _F5.SetAttrs("Brush#3500FFFF");
            FormulaData _F6 = FILLRGN(_Kijun > _Tenkan, _Tenkan, _Kijun); _F6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(_Tenkan, false);
            SETTEXTVISIBLE(_Kijun, false);
            SETTEXTVISIBLE(_Chikou, false);
            SETTEXTVISIBLE(_SenkouA, false);
            SETTEXTVISIBLE(_SenkouB, false);
            // Three-bar typical-price average taken from the previous bar; DD1 is the same average
            // one bar older.
            FormulaData _DD = REF(MA((H + L + C) / 3, 3), 1); _DD.Name = "DD"; _DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData _DD1 = REF(_DD, 1); _DD1.Name = "DD1"; _DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar version of the same average; it is plotted, but no colour rule reads it.
            FormulaData _WD = REF(MA((H + L + C) / 3, 15), 1); _WD.Name = "WD"; _WD.SetAttrs("Width3,ColorRed");
            // Upper and lower edge of the band between DD and DD1, used by colouring mode 22.
            FormulaData _PLmx = MAX(_DD, _DD1); _PLmx.Name = "PLmx";
            FormulaData _PLmn = MIN(_DD, _DD1); _PLmn.Name = "PLmn";
            SETTEXTVISIBLE(_DD, false);
            SETTEXTVISIBLE(_DD1, false);
            SETTEXTVISIBLE(_WD, false);
            // F7 shades while the 3-bar average is rising (DD above DD1) and F8 while it is
            // falling; equal values get neither.
            FormulaData _F7 = FILLRGN(_DD > _DD1, _DD, _DD1); _F7.SetAttrs("Brush#5000FF00");
            FormulaData _F8 = FILLRGN(_DD < _DD1, _DD, _DD1); _F8.SetAttrs("Brush#80008000");
            // Two-pole Butterworth filters of the bar-body midpoint (OPEN + CLOSE) / 2. B1 to B21
            // step the period by 5 from 5 to 105, and B22 to B34 step by 15 from 120 to 300,
            // supplying the slow side of the ratio pairs below.
            FormulaData _B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); _B1.Name = "B1";
            FormulaData _B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10); _B2.Name = "B2";
            FormulaData _B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); _B3.Name = "B3";
            FormulaData _B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); _B4.Name = "B4";
            FormulaData _B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25); _B5.Name = "B5";
            FormulaData _B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); _B6.Name = "B6";
            FormulaData _B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35); _B7.Name = "B7";
            FormulaData _B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); _B8.Name = "B8";
            FormulaData _B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); _B9.Name = "B9";
            FormulaData _B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); _B10.Name = "B10";
            FormulaData _B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55); _B11.Name = "B11";
            FormulaData _B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); _B12.Name = "B12";
            FormulaData _B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65); _B13.Name = "B13";
            FormulaData _B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70); _B14.Name = "B14";
            FormulaData _B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75); _B15.Name = "B15";
            FormulaData _B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); _B16.Name = "B16";
            FormulaData _B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85); _B17.Name = "B17";
            FormulaData _B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90); _B18.Name = "B18";
            FormulaData _B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95); _B19.Name = "B19";
            FormulaData _B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100); _B20.Name = "B20";
            FormulaData _B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 105); _B21.Name = "B21";
            FormulaData _B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); _B22.Name = "B22";
            FormulaData _B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 135); _B23.Name = "B23";
            FormulaData _B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150); _B24.Name = "B24";
            FormulaData _B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 165); _B25.Name = "B25";
            FormulaData _B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180); _B26.Name = "B26";
            FormulaData _B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 195); _B27.Name = "B27";
            FormulaData _B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 210); _B28.Name = "B28";
            FormulaData _B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225); _B29.Name = "B29";
            FormulaData _B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240); _B30.Name = "B30";
            FormulaData _B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 255); _B31.Name = "B31";
            FormulaData _B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 270); _B32.Name = "B32";
            FormulaData _B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 285); _B33.Name = "B33";
            FormulaData _B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 300); _B34.Name = "B34";
            // Each flag divides a filter by the one with three times its period: A1 is 5 against
            // 15, A2 is 10 against 30, and so on up to A20 at 100 against 300. The flag is 1 only
            // when the ratio is strictly above 1, so for positive prices it marks the faster
            // filter above the slower one, and equal filters give 0. For example, B1 at 101 and B3
            // at 100 give 1.01, so A1 is 1.
            FormulaData _A1 = IF(_B1 / _B3 > 1, 1, 0); _A1.Name = "A1";
            FormulaData _A2 = IF(_B2 / _B6 > 1, 1, 0); _A2.Name = "A2";
            FormulaData _A3 = IF(_B3 / _B9 > 1, 1, 0); _A3.Name = "A3";
            FormulaData _A4 = IF(_B4 / _B12 > 1, 1, 0); _A4.Name = "A4";
            FormulaData _A5 = IF(_B5 / _B15 > 1, 1, 0); _A5.Name = "A5";
            FormulaData _A6 = IF(_B6 / _B18 > 1, 1, 0); _A6.Name = "A6";
            FormulaData _A7 = IF(_B7 / _B21 > 1, 1, 0); _A7.Name = "A7";
            FormulaData _A8 = IF(_B8 / _B22 > 1, 1, 0); _A8.Name = "A8";
            FormulaData _A9 = IF(_B9 / _B23 > 1, 1, 0); _A9.Name = "A9";
            FormulaData _A10 = IF(_B10 / _B24 > 1, 1, 0); _A10.Name = "A10";
            FormulaData _A11 = IF(_B11 / _B25 > 1, 1, 0); _A11.Name = "A11";
            FormulaData _A12 = IF(_B12 / _B26 > 1, 1, 0); _A12.Name = "A12";
            FormulaData _A13 = IF(_B13 / _B27 > 1, 1, 0); _A13.Name = "A13";
            FormulaData _A14 = IF(_B14 / _B28 > 1, 1, 0); _A14.Name = "A14";
            FormulaData _A15 = IF(_B15 / _B29 > 1, 1, 0); _A15.Name = "A15";
            FormulaData _A16 = IF(_B16 / _B30 > 1, 1, 0); _A16.Name = "A16";
            FormulaData _A17 = IF(_B17 / _B31 > 1, 1, 0); _A17.Name = "A17";
            FormulaData _A18 = IF(_B18 / _B32 > 1, 1, 0); _A18.Name = "A18";
            FormulaData _A19 = IF(_B19 / _B33 > 1, 1, 0); _A19.Name = "A19";
            FormulaData _A20 = IF(_B20 / _B34 > 1, 1, 0); _A20.Name = "A20";
            // Counts how many of the 20 ratio flags are set, so the range is 0 to 20. DALDARA mode 1
            // only compares this value to its previous bar, never to a fixed level.
            FormulaData _Total = _A1 + _A2 + _A3 + _A4 + _A5 + _A6 + _A7 + _A8 + _A9 + _A10 + _A11 + _A12 + _A13 + _A14 + _A15 + _A16 + _A17 + _A18 + _A19 + _A20; _Total.Name = "Total"; _Total.SetAttrs("Width3,ColorBlack");
            // Up and down closes are complementary: an unchanged close counts as up, so wherever a
            // previous close exists each bar lands in exactly one of the two.
            FormulaData _Closeup = (CLOSE >= REF(CLOSE, 1)); _Closeup.Name = "Closeup";
            FormulaData _CloseDn = (CLOSE < REF(CLOSE, 1)); _CloseDn.Name = "CloseDn";
            // Selects white-bodied dark-red bars on up closes. DALDARA 1 means the ratio tally fell
            // versus the prior bar; DALDARA 2 to 21 mean the chosen ratio flag (A1 to A20, one per
            // mode) is 0. Any other DALDARA value leaves this series NaN on every bar, so nothing is
            // drawn by it.
            FormulaData _AA1 = IF(DALDARA == 1 & _Total < REF(_Total, 1) & _Closeup, STOCK, IF(DALDARA == 2 & _A1 == 0 & _Closeup, STOCK, IF(DALDARA == 3 & _A2 == 0 & _Closeup, STOCK, IF(DALDARA == 4 & _A3 == 0 & _Closeup, STOCK, IF(DALDARA == 5 & _A4 == 0 & _Closeup, STOCK, IF(DALDARA == 6 & _A5 == 0 & _Closeup, STOCK, IF(DALDARA == 7 & _A6 == 0 & _Closeup, STOCK, IF(DALDARA == 8 & _A7 == 0 & _Closeup, STOCK, IF(DALDARA == 9 & _A8 == 0 & _Closeup, STOCK, IF(DALDARA == 10 & _A9 == 0 & _Closeup, STOCK, IF(DALDARA == 11 & _A10 == 0 & _Closeup, STOCK, IF(DALDARA == 12 & _A11 == 0 & _Closeup, STOCK, IF(DALDARA == 13 & _A12 == 0 & _Closeup, STOCK, IF(DALDARA == 14 & _A13 == 0 & _Closeup, STOCK, IF(DALDARA == 15 & _A14 == 0 & _Closeup, STOCK, IF(DALDARA == 16 & _A15 == 0 & _Closeup, STOCK, IF(DALDARA == 17 & _A16 == 0 & _Closeup, STOCK, IF(DALDARA == 18 & _A17 == 0 & _Closeup, STOCK, IF(DALDARA == 19 & _A18 == 0 & _Closeup, STOCK, IF(DALDARA == 20 & _A19 == 0 & _Closeup, STOCK, IF(DALDARA == 21 & _A20 == 0 & _Closeup, STOCK, double.NaN)))))))))))))))))))));
            _AA1.Name = "AA1";
            _AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same selection as AA1 on down closes, drawn with a filled dark-red body instead of a
            // white one.
            FormulaData _AA2 = IF(DALDARA == 1 & _Total < REF(_Total, 1) & _CloseDn, STOCK, IF(DALDARA == 2 & _A1 == 0 & _CloseDn, STOCK, IF(DALDARA == 3 & _A2 == 0 & _CloseDn, STOCK, IF(DALDARA == 4 & _A3 == 0 & _CloseDn, STOCK, IF(DALDARA == 5 & _A4 == 0 & _CloseDn, STOCK, IF(DALDARA == 6 & _A5 == 0 & _CloseDn, STOCK, IF(DALDARA == 7 & _A6 == 0 & _CloseDn, STOCK, IF(DALDARA == 8 & _A7 == 0 & _CloseDn, STOCK, IF(DALDARA == 9 & _A8 == 0 & _CloseDn, STOCK, IF(DALDARA == 10 & _A9 == 0 & _CloseDn, STOCK, IF(DALDARA == 11 & _A10 == 0 & _CloseDn, STOCK, IF(DALDARA == 12 & _A11 == 0 & _CloseDn, STOCK, IF(DALDARA == 13 & _A12 == 0 & _CloseDn, STOCK, IF(DALDARA == 14 & _A13 == 0 & _CloseDn, STOCK, IF(DALDARA == 15 & _A14 == 0 & _CloseDn, STOCK, IF(DALDARA == 16 & _A15 == 0 & _CloseDn, STOCK, IF(DALDARA == 17 & _A16 == 0 & _CloseDn, STOCK, IF(DALDARA == 18 & _A17 == 0 & _CloseDn, STOCK, IF(DALDARA == 19 & _A18 == 0 & _CloseDn, STOCK, IF(DALDARA == 20 & _A19 == 0 & _CloseDn, STOCK, IF(DALDARA == 21 & _A20 == 0 & _CloseDn, STOCK, double.NaN)))))))))))))))))))));
            _AA2.Name = "AA2";
            _AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Counterpart to AA1 when the tally did not fall (DALDARA 1) or the selected flag is 1.
            // The >= here pairs with the < in AA1, so equal tallies count as non-falling and no
            // bar is left uncoloured.
            FormulaData _AA3 = IF(DALDARA == 1 & _Total >= REF(_Total, 1) & _Closeup, STOCK, IF(DALDARA == 2 & _A1 == 1 & _Closeup, STOCK, IF(DALDARA == 3 & _A2 == 1 & _Closeup, STOCK, IF(DALDARA == 4 & _A3 == 1 & _Closeup, STOCK, IF(DALDARA == 5 & _A4 == 1 & _Closeup, STOCK, IF(DALDARA == 6 & _A5 == 1 & _Closeup, STOCK, IF(DALDARA == 7 & _A6 == 1 & _Closeup, STOCK, IF(DALDARA == 8 & _A7 == 1 & _Closeup, STOCK, IF(DALDARA == 9 & _A8 == 1 & _Closeup, STOCK, IF(DALDARA == 10 & _A9 == 1 & _Closeup, STOCK, IF(DALDARA == 11 & _A10 == 1 & _Closeup, STOCK, IF(DALDARA == 12 & _A11 == 1 & _Closeup, STOCK, IF(DALDARA == 13 & _A12 == 1 & _Closeup, STOCK, IF(DALDARA == 14 & _A13 == 1 & _Closeup, STOCK, IF(DALDARA == 15 & _A14 == 1 & _Closeup, STOCK, IF(DALDARA == 16 & _A15 == 1 & _Closeup, STOCK, IF(DALDARA == 17 & _A16 == 1 & _Closeup, STOCK, IF(DALDARA == 18 & _A17 == 1 & _Closeup, STOCK, IF(DALDARA == 19 & _A18 == 1 & _Closeup, STOCK, IF(DALDARA == 20 & _A19 == 1 & _Closeup, STOCK, IF(DALDARA == 21 & _A20 == 1 & _Closeup, STOCK, double.NaN)))))))))))))))))))));
            _AA3.Name = "AA3";
            _AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Same selection as AA3 on down closes, with a filled blue body. Within modes 1 to 21,
            // the white-bodied AA1 and AA3 take up closes and the filled AA2 and AA4 take down
            // closes.
            FormulaData _AA4 = IF(DALDARA == 1 & _Total >= REF(_Total, 1) & _CloseDn, STOCK, IF(DALDARA == 2 & _A1 == 1 & _CloseDn, STOCK, IF(DALDARA == 3 & _A2 == 1 & _CloseDn, STOCK, IF(DALDARA == 4 & _A3 == 1 & _CloseDn, STOCK, IF(DALDARA == 5 & _A4 == 1 & _CloseDn, STOCK, IF(DALDARA == 6 & _A5 == 1 & _CloseDn, STOCK, IF(DALDARA == 7 & _A6 == 1 & _CloseDn, STOCK, IF(DALDARA == 8 & _A7 == 1 & _CloseDn, STOCK, IF(DALDARA == 9 & _A8 == 1 & _CloseDn, STOCK, IF(DALDARA == 10 & _A9 == 1 & _CloseDn, STOCK, IF(DALDARA == 11 & _A10 == 1 & _CloseDn, STOCK, IF(DALDARA == 12 & _A11 == 1 & _CloseDn, STOCK, IF(DALDARA == 13 & _A12 == 1 & _CloseDn, STOCK, IF(DALDARA == 14 & _A13 == 1 & _CloseDn, STOCK, IF(DALDARA == 15 & _A14 == 1 & _CloseDn, STOCK, IF(DALDARA == 16 & _A15 == 1 & _CloseDn, STOCK, IF(DALDARA == 17 & _A16 == 1 & _CloseDn, STOCK, IF(DALDARA == 18 & _A17 == 1 & _CloseDn, STOCK, IF(DALDARA == 19 & _A18 == 1 & _CloseDn, STOCK, IF(DALDARA == 20 & _A19 == 1 & _CloseDn, STOCK, IF(DALDARA == 21 & _A20 == 1 & _CloseDn, STOCK, double.NaN)))))))))))))))))))));
            _AA4.Name = "AA4";
            _AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 compares the close against the band formed by the latest two 3-bar averages.
            // A close exactly on PLmn, below PLmx, is gold. A close equal to PLmx falls in AA7 or
            // AA8.
            FormulaData _AA5 = IF(DALDARA == 22 & CLOSE < _PLmn & _Closeup, STOCK, double.NaN); _AA5.Name = "AA5"; _AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _AA6 = IF(DALDARA == 22 & CLOSE < _PLmn & _CloseDn, STOCK, double.NaN); _AA6.Name = "AA6"; _AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData _AA7 = IF(DALDARA == 22 & CLOSE >= _PLmx & _Closeup, STOCK, double.NaN); _AA7.Name = "AA7"; _AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _AA8 = IF(DALDARA == 22 & CLOSE >= _PLmx & _CloseDn, STOCK, double.NaN); _AA8.Name = "AA8"; _AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With DD at 50.2 and DD1 at 50.6, PLmn is 50.2 and PLmx is 50.6: a close of 50.1 is
            // red, 50.4 is gold and 50.6 is blue. When DD equals DD1 the gold range is empty, so
            // every bar is red or blue.
            FormulaData _AA9 = IF(DALDARA == 22 & CLOSE >= _PLmn & CLOSE < _PLmx & _Closeup, STOCK, double.NaN); _AA9.Name = "AA9"; _AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _AA10 = IF(DALDARA == 22 & CLOSE >= _PLmn & CLOSE < _PLmx & _CloseDn, STOCK, double.NaN); _AA10.Name = "AA10"; _AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 does the same against the Tenkan/Kijun band. A close exactly on MnTK,
            // below MxTK, is gold.
            FormulaData _AA11 = IF(DALDARA == 23 & CLOSE < _MnTK & _Closeup, STOCK, double.NaN); _AA11.Name = "AA11"; _AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _AA12 = IF(DALDARA == 23 & CLOSE < _MnTK & _CloseDn, STOCK, double.NaN); _AA12.Name = "AA12"; _AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With Tenkan at 10 and Kijun at 12, a close of 9.5 is red, 11 is gold and 12 or above
            // is blue. As in the other modes, up closes get white bodies and down closes get
            // filled ones.
            FormulaData _AA13 = IF(DALDARA == 23 & CLOSE >= _MxTK & _Closeup, STOCK, double.NaN); _AA13.Name = "AA13"; _AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _AA14 = IF(DALDARA == 23 & CLOSE >= _MxTK & _CloseDn, STOCK, double.NaN); _AA14.Name = "AA14"; _AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData _AA15 = IF(DALDARA == 23 & CLOSE >= _MnTK & CLOSE < _MxTK & _Closeup, STOCK, double.NaN); _AA15.Name = "AA15"; _AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _AA16 = IF(DALDARA == 23 & CLOSE >= _MnTK & CLOSE < _MxTK & _CloseDn, STOCK, double.NaN); _AA16.Name = "AA16"; _AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(_AA1, false);
            SETTEXTVISIBLE(_AA2, false);
            SETTEXTVISIBLE(_AA3, false);
            SETTEXTVISIBLE(_AA4, false);
            SETTEXTVISIBLE(_AA5, false);
            SETTEXTVISIBLE(_AA6, false);
            SETTEXTVISIBLE(_AA7, false);
            SETTEXTVISIBLE(_AA8, false);
            SETTEXTVISIBLE(_AA9, false);
            SETTEXTVISIBLE(_AA10, false);
            SETTEXTVISIBLE(_AA11, false);
            SETTEXTVISIBLE(_AA12, false);
            SETTEXTVISIBLE(_AA13, false);
            SETTEXTVISIBLE(_AA14, false);
            SETTEXTVISIBLE(_AA15, false);
            SETTEXTVISIBLE(_AA16, false);
            // The package holds the eight bands and Cen, the five Ichimoku lines, eight fills, the
            // three short averages and the sixteen colour series, 41 in all. The filters, flags
            // and Total only feed the colouring and are not returned.
            return new FormulaPackage(new FormulaData[] { _UB4, _UB3, _UB2, _UB1, _Cen, _LB1, _LB2, _LB3, _LB4, _Tenkan, _Kijun, _Chikou, _SenkouA, _SenkouB, _F1, _F2, _F3, _F4, _F5, _F6, _DD, _DD1, _WD, _F7, _F8, _AA1, _AA2, _AA3, _AA4, _AA5, _AA6, _AA7, _AA8, _AA9, _AA10, _AA11, _AA12, _AA13, _AA14, _AA15, _AA16 }, "");
        }
    }
}

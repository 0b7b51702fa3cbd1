/*
 * Builds one chart overlay from price bars. The overlay has four ATR-scaled bands above and four
 * below a twice-smoothed typical-price average. It adds Tenkan, Kijun and Senkou lines with shaded
 * fills between them, short lagged typical-price averages, twenty high-low index lines from 4 to
 * 80 bars, and recoloured bars. Run reads the public parameter fields and derives each series from
 * the ones built above it, so the statements must keep their order. The twenty index lines become
 * 0/1 flags and a count, which feed the AA bar series, and the DALDARA field decides which AA
 * series can hold values rather than NaN.
 */
namespace VALLATRO.HK

{
    [JalveVel.Edge.UserCategory("HK")]

    public class DALDARA_HK_OB20_BRALEMEX_HiLo_Index_4_Thru_80_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase

    {


        #region Fields



        /// <summary>
        /// Bar count for the typical-price average behind MID, and through it behind Base, Cen and
        /// all eight bands. It is registered with default 60 and range 10 to 100.
        /// </summary>
        public double BBN;

        public double P1;

        public double P2;

        /// <summary>
        /// Window for the Tenkan high-low midpoint; registered with default 9.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Read in four places: the Kijun window, the shift applied to both Senkou lines, half of
        /// the SenkouB window, and the Chikou offset. With the default 26, SenkouB spans 52 bars
        /// and is shifted by 26.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero makes Chikou NaN on every bar, so nothing is drawn for it; any other value plots
        /// the shifted close. The registered default is 0, so Chikou stays empty unless this is
        /// changed.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Picks the bar-colouring mode. Values 1 to 21 drive AA1 to AA4, 22 drives AA5 to AA10 and
        /// 23 drives AA11 to AA16. Every test is an exact == against a whole number, so a
        /// fractional value such as 2.5 matches no mode and leaves all sixteen AA series NaN.
        /// </summary>
        public double DALDARA;



        #endregion





        #region Constructor



        /// <summary>
        /// The parameter names given to AddParam differ in case from the fields, for example
        /// TenkanPeriod and TENKANPERIOD. Keep them matched however the engine maps parameters onto
        /// fields. DALDARA runs from 0 to 23, and 0 leaves every AA series NaN.
        /// </summary>
        public DALDARA_HK_OB20_BRALEMEX_HiLo_Index_4_Thru_80_IC_ATR_Bands_PL_Dots()

        {

            // Arguments after the name are the default followed by the two bounds; for BBN that is
            // 60 within 10 to 100, matching the DALDARA range of 0 to 23 given above.
            base.AddParam("BBN", "60", "10", "100", "",JalveVel.Edge.Scripting.FormulaParamType.Param);

            base.AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Param);

            base.AddParam("P2", "2", "1.8", "4", "",JalveVel.Edge.Scripting.FormulaParamType.Param );

            base.AddParam("TenkanPeriod", "9", "0", "100", "",JalveVel.Edge.Scripting.FormulaParamType.Param);

            base.AddParam("KijunPeriod", "26", "0", "100", "",JalveVel.Edge.Scripting.FormulaParamType.Param);

            base.AddParam("Chikou_Plt", "0", "0", "1", "",JalveVel.Edge.Scripting.FormulaParamType.Param);

            // With the default of 2, AA1 to AA4 colour bars by the 4-bar flag A1 out of the box.
            base.AddParam("DALDARA", "2", "0", "23", "",JalveVel.Edge.Scripting.FormulaParamType.Param);


        }


        /// <summary>
        /// Builds every series anew from the provider on each call and writes nothing back to the
        /// fields, so the only state carried between calls is the parameter values.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Every later line reads H, L, C, CLOSE or ATR through the base class, so the provider
            // passed in is assigned before any series is built.
            base.DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars, then REF(..., 1) takes the
            // previous bar's average, so the current bar's prices never enter MID. For example, a
            // bar with H 12, L 8 and C 10 has a typical price of 10.
            var MID = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((H+L+C)/3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, whatever BBN is set to; the bands and
            // Cen are centred on Base, not on MID.
            var Base = JalveVel.Edge.Scripting.FormulaBase.MA(MID, 60);   Base.Name = "Base"; 
            // Multiplying by 1 leaves A equal to the 10-bar ATR, and TR averages it over 60 bars.
            // TR alone sets the spacing of every band below.
            var A = 1 * (ATR(10));    A.Name = "A"; var TR = JalveVel.Edge.Scripting.FormulaBase.MA(A, 60);  TR.Name="TR";


            // Each band is Base plus or minus a fixed multiple of TR. With Base 100 and TR 2 this
            // gives UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror them
            // at 96.764, 94.764, 91.5 and 86.3.
            var UB4 = Base + 6.85*TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.25*TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + 2.618*TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + 1.618*TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");  SETTEXTVISIBLE(UB1, false);
            // Cen is a separate copy of Base with its own name and line style. Base is not in the
            // returned package, so Cen is what carries the centre line to the chart.
            var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - 1.618*TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618*TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.25*TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.85*TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars: a 9-bar high of
            // 110 and low of 100 give a Tenkan of 105. Kijun on the next line applies the same
            // formula over KIJUNPERIOD bars.
            var Tenkan = (JalveVel.Edge.Scripting.FormulaBase.HHV(H, TENKANPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (JalveVel.Edge.Scripting.FormulaBase.HHV(H, KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // IF yields NaN on every bar when CHIKOU_PLT is 0. Otherwise the close is shifted by
            // minus KIJUNPERIOD, the opposite direction to the one-bar-back REF(CLOSE, 1) used for
            // Closeup further down.
            var Chikou = JalveVel.Edge.Scripting.FormulaBase.IF(CHIKOU_PLT == 0, double.NaN, REF(C, - KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");


            // MnTK and MxTK are the lower and the higher of Tenkan and Kijun on each bar. They
            // bound the Tenkan-Kijun band for the ADTK and DBTK fills and for DALDARA mode 23.
            var MnTK = JalveVel.Edge.Scripting.FormulaBase.MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            var MxTK = JalveVel.Edge.Scripting.FormulaBase.MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";


            // SenkouA is the Tenkan-Kijun average as it stood KIJUNPERIOD bars back. If Tenkan was
            // 105 and Kijun 103 at that bar, SenkouA reads 104 on the current bar.
            var SenkouA = JalveVel.Edge.Scripting.FormulaBase.REF((Tenkan + Kijun)/2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB uses the midpoint formula over twice KIJUNPERIOD and then the same shift.
            // With the default 26, it is the 52-bar high-low midpoint from 26 bars back.
            var SenkouB = JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 2*KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB bound the band between the two Senkou lines, and ADTK and DBTK
            // compare against them.
            var MnSAB = JalveVel.Edge.Scripting.FormulaBase.MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            var MxSAB = JalveVel.Edge.Scripting.FormulaBase.MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";


            // ADTK shades only where Tenkan and Kijun both lie above both Senkou lines, filling
            // from the lower of the first pair to the higher of the second. With Tenkan 105, Kijun
            // 103, SenkouA 101 and SenkouB 100, MnTK 103 exceeds MxSAB 101, so the fill spans 101
            // to 103. DBTK is the mirror case, for both lines below the band.
            var ADTK = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); ADTK.SetAttrs("Brush#307FFF00");
            var DBTK = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); DBTK.SetAttrs("Brush#30F4A460");


            // Each pair of fills is split by which of the two lines is on top. On a bar where the
            // two lines are exactly equal, neither condition holds and neither fill of that pair
            // is drawn.
            var CBSB = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); CBSB.SetAttrs("Brush#300000FF");
            var DBSB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); DBSB.SetAttrs("Brush#30FF0000");
            var TBKB = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); TBKB.SetAttrs("Brush#3500FFFF");
            var KBTB = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); KBTB.SetAttrs("Brush#30FF00FF");


            // Text visibility is switched off for these five lines only; their values are still
            // computed and returned in the package.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // DD is the 3-bar average of typical price from the previous bar, and DD1 is DD one
            // bar further back. WD is the 15-bar average, also one bar back, so none of the three
            // uses the current bar's own prices.
            var DD = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((H+L+C)/3, 3), 1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = JalveVel.Edge.Scripting.FormulaBase.REF(DD, 1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((H+L+C)/3, 15), 1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and the lower of DD and DD1, the band that DALDARA mode
            // 22 tests the close against. With DD 101.2 and DD1 100.8, the band runs from 100.8 to
            // 101.2.
            var PLmx = JalveVel.Edge.Scripting.FormulaBase.MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = JalveVel.Edge.Scripting.FormulaBase.MIN(DD, DD1); PLmn.Name = "PLmn";




            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // DDBLUE shades between DD and DD1 when DD rose from the bar before, and DDRED when it
            // fell. A bar where DD is unchanged gets neither fill.
            var DDBLUE = FILLRGN((DD > DD1), DD, DD1); DDBLUE.SetAttrs("Brush#5000FF00");
            var DDRED = FILLRGN((DD < DD1), DD, DD1); DDRED.SetAttrs("Brush#80008000");




            // Each B line compares the close with the midpoint of the n-bar high-low range as it
            // stood n bars back, with n running from 4 in steps of 4 up to 80 for B1 to B20. A
            // logarithm is zero at a ratio of 1 and positive above it. So while both prices are
            // positive, B is exactly 50 when the close equals that midpoint, above 50 when the
            // close is higher, and below 50 when it is lower.
            var B1 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 4) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 4)) / 2, 4)) + 1) * 50; B1.Name = "B1";
            var B2 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 8) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 8)) / 2, 8)) + 1) * 50; B2.Name = "B2";
            var B3 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 12) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 12)) / 2, 12)) + 1) * 50; B3.Name = "B3";
            var B4 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 16) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 16)) / 2, 16)) + 1) * 50; B4.Name = "B4";
            var B5 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 20) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 20)) / 2, 20)) + 1) * 50; B5.Name = "B5";
            var B6 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 24) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 24)) / 2, 24)) + 1) * 50; B6.Name = "B6";
            var B7 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 28) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 28)) / 2, 28)) + 1) * 50; B7.Name = "B7";
            var B8 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 32) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 32)) / 2, 32)) + 1) * 50; B8.Name = "B8";
            var B9 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 36) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 36)) / 2, 36)) + 1) * 50; B9.Name = "B9";
            var B10 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 40) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 40)) / 2, 40)) + 1) * 50; B10.Name = "B10";
            var B11 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 44) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 44)) / 2, 44)) + 1) * 50; B11.Name = "B11";
            var B12 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 48) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 48)) / 2, 48)) + 1) * 50; B12.Name = "B12";
            var B13 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 52) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 52)) / 2, 52)) + 1) * 50; B13.Name = "B13";
            var B14 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 56) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 56)) / 2, 56)) + 1) * 50; B14.Name = "B14";
            var B15 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 60) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 60)) / 2, 60)) + 1) * 50; B15.Name = "B15";
            var B16 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 64) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 64)) / 2, 64)) + 1) * 50; B16.Name = "B16";
            var B17 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 68) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 68)) / 2, 68)) + 1) * 50; B17.Name = "B17";
            var B18 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 72) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 72)) / 2, 72)) + 1) * 50; B18.Name = "B18";
            var B19 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 76) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 76)) / 2, 76)) + 1) * 50; B19.Name = "B19";
            // B20 reaches back furthest: an 80-bar range shifted by another 80 bars, so it has no
            // value until roughly 160 bars of history exist.
            var B20 = (JalveVel.Edge.Scripting.FormulaBase.LOG(C / JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 80) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 80)) / 2, 80)) + 1) * 50; B20.Name = "B20";


            // Each A flag is 1 when its B line is at or above 50, that is, when the close is at or
            // above the lagged midpoint, and 0 otherwise. A1 follows the 4-bar line and A20 the
            // 80-bar line.
            var A1 = JalveVel.Edge.Scripting.FormulaBase.IF(B1 >= 50, 1, 0); A1.Name = "A1";
            var A2 = JalveVel.Edge.Scripting.FormulaBase.IF(B2 >= 50, 1, 0); A2.Name = "A2";
            var A3 = JalveVel.Edge.Scripting.FormulaBase.IF(B3 >= 50, 1, 0); A3.Name = "A3";
            var A4 = JalveVel.Edge.Scripting.FormulaBase.IF(B4 >= 50, 1, 0); A4.Name = "A4";
            var A5 = JalveVel.Edge.Scripting.FormulaBase.IF(B5 >= 50, 1, 0); A5.Name = "A5";
            var A6 = JalveVel.Edge.Scripting.FormulaBase.IF(B6 >= 50, 1, 0); A6.Name = "A6";
            var A7 = JalveVel.Edge.Scripting.FormulaBase.IF(B7 >= 50, 1, 0); A7.Name = "A7";
            var A8 = JalveVel.Edge.Scripting.FormulaBase.IF(B8 >= 50, 1, 0); A8.Name = "A8";
            var A9 = JalveVel.Edge.Scripting.FormulaBase.IF(B9 >= 50, 1, 0); A9.Name = "A9";
            var A10 = JalveVel.Edge.Scripting.FormulaBase.IF(B10 >= 50, 1, 0); A10.Name = "A10";
            var A11 = JalveVel.Edge.Scripting.FormulaBase.IF(B11 >= 50, 1, 0); A11.Name = "A11";
            var A12 = JalveVel.Edge.Scripting.FormulaBase.IF(B12 >= 50, 1, 0); A12.Name = "A12";
            var A13 = JalveVel.Edge.Scripting.FormulaBase.IF(B13 >= 50, 1, 0); A13.Name = "A13";
            var A14 = JalveVel.Edge.Scripting.FormulaBase.IF(B14 >= 50, 1, 0); A14.Name = "A14";
            var A15 = JalveVel.Edge.Scripting.FormulaBase.IF(B15 >= 50, 1, 0); A15.Name = "A15";
            var A16 = JalveVel.Edge.Scripting.FormulaBase.IF(B16 >= 50, 1, 0); A16.Name = "A16";
            var A17 = JalveVel.Edge.Scripting.FormulaBase.IF(B17 >= 50, 1, 0); A17.Name = "A17";
            var A18 = JalveVel.Edge.Scripting.FormulaBase.IF(B18 >= 50, 1, 0); A18.Name = "A18";
            var A19 = JalveVel.Edge.Scripting.FormulaBase.IF(B19 >= 50, 1, 0); A19.Name = "A19";
            var A20 = JalveVel.Edge.Scripting.FormulaBase.IF(B20 >= 50, 1, 0); A20.Name = "A20";




            // Total counts how many of the twenty flags are 1, so it runs from 0 to 20. A close
            // above the lagged midpoints for n from 4 to 52 but below the rest gives 13.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Closeup counts an unchanged close as up, while CloseDn needs a strictly lower close.
            // So on any bar where both closes exist, exactly one of the two holds.
            var Closeup = (CLOSE >= JalveVel.Edge.Scripting.FormulaBase.REF(CLOSE, 1)); Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < JalveVel.Edge.Scripting.FormulaBase.REF(CLOSE, 1)); CloseDn.Name = "CloseDn";
            // Only one mode applies per bar: each nested IF tests DALDARA, so for DALDARA 1 to 21 at most
            // one branch can match and every other bar gets NaN, which leaves it uncoloured by
            // this series. DALDARA 1 compares Total with its value one bar back; DALDARA n from 2 to 21
            // reads the single line A(n-1), so DALDARA 2 uses the 4-bar line and DALDARA 21 the 80-bar
            // line. AA1 to AA4 split the same mode four ways by index state and close direction.
            var AA1 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total < JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1) & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 takes AA1's weak state (Total fell from the bar before, or the chosen flag is 0)
            // on a bar that closed lower. It is brushed dark red instead of white.
            var AA2 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total < JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1) & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); ;
            // AA3 and AA4 take the complementary state: Total at or above its previous value, or
            // the chosen flag is 1. An unchanged count falls here, so Total 12 after 12 gives AA3
            // or AA4, while 11 after 12 gives AA1 or AA2.
            var AA3 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total >= JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1) & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); ;
            // AA4 is AA3 on a lower close, brushed blue. For any single DALDARA value from 1 to
            // 21, the index states and the close directions are both exclusive, so at most one of
            // AA1 to AA4 holds on a bar.
            var AA4 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & Total >= JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1) & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); ;
            // DALDARA 22 colours by the two-bar pivot band PLmn to PLmx: bars below it are red and
            // bars at or above the top are blue. Bars inside the band (or on PLmn) are gold. A
            // close exactly on PLmn, below PLmx, is gold.
            var AA5 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 22 example with PLmn 100.8 and PLmx 101.2: a close of 100.5 that is below the
            // previous close lands in AA6. A close of 101.2 above the previous close lands in AA7,
            // and 101.0 lands in AA9 or AA10 depending on direction.
            var AA6 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three zones, but the band is between Tenkan and Kijun (MnTK to
            // MxTK). As with DALDARA 22, a close exactly on MnTK, below MxTK, is gold.
            var AA11 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 23 example with Tenkan 105 and Kijun 103: a close of 102 is red (AA11 or AA12),
            // and 105 or more is blue. Anything from 103 up to just below 105 is gold.
            var AA12 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



            // Text visibility is turned off for all sixteen AA series; their bar values are still
            // returned.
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




            // The array order is the order in which series enter the package. Series that are
            // built but not listed, such as Base, TR, the A flags and the comparison series, exist
            // only within this call.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, ADTK, DBTK, CBSB, DBSB, TBKB, KBTB, DD, DD1, WD, DDBLUE, DDRED, B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15, B16, B17, B18, B19, B20, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }





        #endregion





        #region Overrides



        /// <summary>

        /// Long name of the formula

        /// </summary>

        public override string LongName { get { return "Clouds"; } }



        /// <summary>

        /// Description of the formula

        /// </summary>

        public override string Description { get { return ""; } }



        #endregion


    }

}

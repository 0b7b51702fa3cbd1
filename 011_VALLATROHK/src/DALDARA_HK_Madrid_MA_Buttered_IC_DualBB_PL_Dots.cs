/*
 * Builds a chart overlay from bar prices: two standard-deviation bands around a lagged
 * typical-price average, an Ichimoku cloud, a short price-line pair, and a set of coloured candle
 * markers. Run builds every series as a whole-series expression from the provider it is given, and
 * keeps no state between calls other than the parameter fields it reads. Twenty Butterworth
 * filters of the open/close midpoint feed per-filter slope flags and states, which feed a count
 * and its change. The DALDARA field picks which of these, or the price line or Tenkan/Kijun band,
 * decides which bars get a marker candle. Each marker series holds STOCK on matching bars and NaN
 * elsewhere, so only those bars are drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator whose tunable inputs are the public double fields below. Run reads them to set the
    /// windows, multipliers, shifts and marker mode.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Madrid_MA_Buttered_IC_DualBB_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for the Tenkan line, the midpoint of the highest high and lowest low. The
        /// constructor registers it with default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It is also the forward shift of both Senkou lines, the look-ahead of
        /// Chikou, and half the window of SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When 0, Chikou is NaN on every bar and draws nothing. Any other value plots the close
        /// taken KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Window for both the average and the population deviation of the first band.
        /// </summary>
        public double BBN1;
        /// <summary>
        /// Deviation multiplier used only for the inner edges HL2 and LL2 of the second band.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for both edges of the first band and for the outer edges HL22 and
        /// LL22 of the second band.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Marker mode, compared by exact equality. 1 uses BSL, 2 to 21 use C1 to C20, 22 the price
        /// line and 23 the Tenkan/Kijun band. Any other value, including 0 or a fraction such as
        /// 2.5, leaves every marker series NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Period of the fastest Butterworth filter B1.
        /// </summary>
        public double BL;
        /// <summary>
        /// Period step between consecutive filters, so B20 runs at BL + 19 * INC.
        /// </summary>
        public double INC;
        /// <summary>
        /// Bars by which every filter output is shifted back. At the default 0, REF leaves the
        /// series unshifted.
        /// </summary>
        public double LB;
        /// <summary>
        /// Window for both the average and the population deviation of the second band.
        /// </summary>
        public double BBN2;

        /// <summary>
        /// Registers each parameter as name, default, minimum and maximum, all passed as strings.
        /// </summary>
        public DALDARA_HK_Madrid_MA_Buttered_IC_DualBB_PL_Dots()
        {
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "200");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("BBN1", "20", "10", "100");
            AddParam("Pz1", "1", ".8", "2");
            AddParam("Pz2", "2", "1.8", "3");
            AddParam("DALDARA", "2", "0", "23");
            AddParam("BL", "3", "2", "100");
            AddParam("Inc", "3", "2", "100");
            AddParam("LB", "0", "0", "100");
            AddParam("BBN2", "60", "0", "100");
        }

        // User Script
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Run stores the provider on the base, then builds each series in the order below.
            // Later expressions reuse earlier ones: the bands feed the fills, the Ichimoku lines
            // feed the cloud fills and mode-23 markers, the price line feeds mode-22 markers, and
            // the filters feed the counts and mode 1 to 21 markers.
            DataProvider = DP;

            // 1st Price BB
            FormulaData MID1 =
                
    REF(

    MA((H + L + C)/3,BBN1)


    ,1);
            // MID1 is the BBN1-bar average of the typical price (H + L + C) / 3, read one bar back
            // through REF. Each bar's centre therefore comes from the previous bar's average.
            MID1.Name = "MID1";
            MID1.SetAttrs("Width3,ColorBrown");

            // Upper edge: lagged centre plus PZ2 population standard deviations of CLOSE over BBN1
            // bars. The deviation is taken at the current bar, not lagged. With MID1 = 100, STDP =
            // 4 and PZ2 = 2, HL1 = 108 and LL1 = 92.
            FormulaData HL1 = MID1 + PZ2 * STDP(CLOSE, BBN1);
            HL1.Name = "HL1";
            HL1.SetAttrs("Width2,ColorDarkOrange");

            // Lower edge, mirrored around the same lagged centre with the same deviation and
            // multiplier.
            FormulaData LL1 = MID1 - PZ2 * STDP(CLOSE, BBN1);
            LL1.Name = "LL1";
            LL1.SetAttrs("Width2,ColorDarkOrange");

            // 2nd Price BB

            FormulaData MID2 =
                
    REF(

    MA((H + L + C)/3,BBN2)


    ,1);
            // Same construction as MID1 with the BBN2 window. At the default 60 it is slower than
            // the first band's 20.
            MID2.Name = "MID2";
            MID2.SetAttrs("Width3,ColorBlue");

            // Inner upper edge uses PZ1. With MID2 = 100, STDP = 5, PZ1 = 1 and PZ2 = 2, HL2 =
            // 105, LL2 = 95, HL22 = 110 and LL22 = 90.
            FormulaData HL2 = MID2 + PZ1 * STDP(CLOSE, BBN2);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            
    FormulaData LL2 = MID2 - PZ1 * STDP(CLOSE, BBN2);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            
    // Outer edges use PZ2, the same multiplier as the first band. FILL1 and FILL2 compare the
    // first band against these outer edges.
    FormulaData HL22 = MID2 + PZ2 * STDP(CLOSE, BBN2);
            HL22.Name = "HL22";
            HL22.SetAttrs("Width2,ColorBlack");
            
    FormulaData LL22 = MID2 - PZ2 * STDP(CLOSE, BBN2);
            LL22.Name = "LL22";
            LL22.SetAttrs("Width2,ColorBlack");

            // Turns off text display for all eight band lines. Their lines and fills are still
            // returned.
            SETTEXTVISIBLE(MID1, false);
            SETTEXTVISIBLE(HL1, false);
            SETTEXTVISIBLE(LL1, false);
            SETTEXTVISIBLE(MID2, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(HL22, false);
            SETTEXTVISIBLE(LL22, false);

            // Shades between HL1 and HL22 on bars where the short band's upper edge sits above the
            // long band's outer upper edge. Other bars get no shading.
            FormulaData FILL1 = FILLRGN(HL1 > HL22, HL1, HL22);
            FILL1.SetAttrs("Brush#45A9A9A9");
            
    // Lower counterpart: shades between LL1 and LL22 only where the short band's lower edge falls
    // below the long band's outer lower edge.
    FormulaData FILL2 = FILLRGN(LL1 < LL22, LL1, LL22);
            FILL2.SetAttrs("Brush#45A9A9A9");

            // Ichimoku Cloud
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the TENKANPERIOD-bar highest high and lowest low. With HHV
            // 110 and LLV 90 it is 100.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            
    // Kijun uses the same midpoint formula over the longer KIJUNPERIOD window.
    FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            
    // A negative REF offset reads bars ahead, so each bar shows the close KIJUNPERIOD bars later.
    // On the last KIJUNPERIOD bars there is no later close to show.
    FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            
    // Lower of Tenkan and Kijun per bar. FILL3 and the mode-23 markers use it as the bottom of the
    // Tenkan/Kijun band.
    FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            
    // Upper of Tenkan and Kijun per bar. FILL4 and the mode-23 markers use it as the top of that
    // band.
    FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // Breadth Lime/DarkRed - Lines in line
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            
    // Average of Tenkan and Kijun, shifted so each bar shows the value from KIJUNPERIOD bars
    // earlier. With the default 26, bar 100 shows the value computed at bar 74.
    FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            
    // Midpoint of the highest high and lowest low over 2 * KIJUNPERIOD bars (52 by default), then
    // shifted by KIJUNPERIOD like SenkouA.
    FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            
    // MnSAB and MxSAB are the cloud's lower and upper boundaries per bar, whichever Senkou line is
    // on each side.
    FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            
    FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            // Breadth Lime/DarkRed - Lines in line
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // Shades between the Tenkan/Kijun band and the cloud top, only where both Tenkan and
            // Kijun are above both Senkou lines.
            FormulaData FILL3 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FILL3.SetAttrs("Brush#307FFF00");
            
    // Shades only where both Tenkan and Kijun are below both Senkou lines, between their upper
    // line and the cloud bottom.
    FormulaData FILL4 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FILL4.SetAttrs("Brush#30F4A460");
            
    // FILL5 and FILL6 cover the same two edges with complementary conditions, so the brush colour
    // shows which Senkou line is on top. Where they are equal, neither fill applies.
    FormulaData FILL5 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FILL5.SetAttrs("Brush#300000FF");
            
    FormulaData FILL6 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FILL6.SetAttrs("Brush#30FF0000");
            
    // Same pairing for Tenkan and Kijun. FILL7 applies where Tenkan is higher and FILL8 where
    // Kijun is higher.
    FormulaData FILL7 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FILL7.SetAttrs("Brush#3500FFFF");
            
    FormulaData FILL8 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FILL8.SetAttrs("Brush#30FF00FF");

            // Turns off text display for the five Ichimoku lines. MnTK, MxTK, MnSAB and MxSAB are
            // never returned, so they need no such call.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // PriceLine 3,1

            FormulaData DD =
                
    REF(

    MA((H + L + C)/3,3)


    ,1);
            // DD is the 3-bar average of typical price taken one bar back, the fast price line.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            
    // DD1 lags DD by one more bar, so it holds the 3-bar average from two bars back. The DD/DD1
    // pair traces the price line's direction.
    FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            
    // WD is the 15-bar typical-price average taken one bar back. It is only drawn and does not
    // feed any other series.
    FormulaData WD =
                
    REF(

    MA((H + L + C)/3,15)

    ,1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            
    // PLmx and PLmn bound the band between DD and DD1. The mode-22 markers split price into below,
    // inside or above this band.
    FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            
    FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            // Turns off text display for the three price-line series.
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // FILL9 shades between DD and DD1 where the price line is rising. FILL10 shades with a
            // different brush where it is falling. Equal values get neither.
            FormulaData FILL9 = FILLRGN(DD > DD1, DD, DD1);
            FILL9.SetAttrs("Brush#5000FF00");
            
    FormulaData FILL10 = FILLRGN(DD < DD1, DD, DD1);
            FILL10.SetAttrs("Brush#80008000");
            
    // Low Pass
            FormulaData B1 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL)

    , LB);

            // B1 is the 2-pole Butterworth filter of (OPEN + CLOSE) / 2 with period BL, shifted
            // back LB bars. It is the fastest of the twenty filters.
            B1.Name = "B1";
            
    // Each Bk uses period BL + (k - 1) * INC with the same source and shift. With BL = 3 and INC =
    // 3, the periods run 3, 6, 9 up to 60 for B20.
    FormulaData B2 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC)

    , LB);

            B2.Name = "B2";
            
    FormulaData B3 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC)

    , LB);

            B3.Name = "B3";

            FormulaData B4 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC)

    , LB);
            B4.Name = "B4";

            FormulaData B5 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC)

    , LB);
            B5.Name = "B5";

            FormulaData B6 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC)

    , LB);
            B6.Name = "B6";

            FormulaData B7 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC)

    , LB);
            B7.Name = "B7";

            FormulaData B8 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC)

    , LB);
            B8.Name = "B8";

            FormulaData B9 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC)

    , LB);
            B9.Name = "B9";

            FormulaData B10 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC)

    , LB);
            B10.Name = "B10";

            FormulaData B11 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC)

    , LB);
            B11.Name = "B11";

            FormulaData B12 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC)

    , LB);
            B12.Name = "B12";

            FormulaData B13 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC)

    , LB);
            B13.Name = "B13";

            FormulaData B14 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC)

    , LB);
            B14.Name = "B14";

            FormulaData B15 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC)

    , LB);
            B15.Name = "B15";

            FormulaData B16 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC)

    , LB);
            B16.Name = "B16";

            FormulaData B17 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC)

    , LB);
            B17.Name = "B17";

            FormulaData B18 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC)

    , LB);
            B18.Name = "B18";

            FormulaData B19 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC)

    , LB);
            B19.Name = "B19";

            FormulaData B20 = REF(
                
    BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC)

    , LB);
            B20.Name = "B20";

            // A1 is 1 when B1 is at or above its previous bar and 0 otherwise, so its value marks
            // whether B1 is rising. A1 to A20 only feed Total.
            FormulaData A1 = IF((B1 >= REF(B1, 1)), 1, 0);
            A1.Name = "A1";
            
    // The state is ±2 or ±1 from the filter's slope and whether B1 is at or above B20. Rising with
    // B1 >= B20 gives 2, rising below gives 1, falling with B1 >= B20 gives -1, falling below
    // gives -2. If no branch holds, as with NaN inputs on early bars, it is 0.
    FormulaData C1 = IF((B1 >= REF(B1, 1) & B1 >= B20),2,
                IF((B1 >= REF(B1, 1) & B1 < B20),1,
                IF((B1 < REF(B1, 1) & B1 >= B20),-1,
                IF((B1 < REF(B1, 1) & B1 < B20),-2,0))));
            C1.Name = "C1";
            
    FormulaData A2 = IF((B2 >= REF(B2, 1)), 1, 0);
            A2.Name = "A2";
            
    // For C2 through C20 the slope test uses that filter, but the position test always compares B1
    // with B20. So B2 falling while B1 < B20 gives -2 whatever B2's own position.
    FormulaData C2 = IF((B2 >= REF(B2, 1) & B1 >= B20), 2,
                IF((B2 >= REF(B2, 1) & B1 < B20), 1,
                IF((B2 < REF(B2, 1) & B1 >= B20), -1,
                IF((B2 < REF(B2, 1) & B1 < B20), -2, 0))));
            C2.Name = "C2";
            
    FormulaData A3 = IF((B3 >= REF(B3, 1)), 1, 0);
            A3.Name = "A3";
            
    FormulaData C3 = IF((B3 >= REF(B3, 1) & B1 >= B20), 2,
                IF((B3 >= REF(B3, 1) & B1 < B20), 1,
                IF((B3 < REF(B3, 1) & B1 >= B20), -1,
                IF((B3 < REF(B3, 1) & B1 < B20), -2, 0))));
            C3.Name = "C3";

            FormulaData A4 = IF((B4 >= REF(B4, 1)), 1, 0);
            A4.Name = "A4";
            
    FormulaData C4 = IF((B4 >= REF(B4, 1) & B1 >= B20), 2,
                IF((B4 >= REF(B4, 1) & B1 < B20), 1,
                IF((B4 < REF(B4, 1) & B1 >= B20), -1,
                IF((B4 < REF(B4, 1) & B1 < B20), -2, 0))));
            C4.Name = "C4";

            FormulaData A5 = IF((B5 >= REF(B5, 1)), 1, 0);
            A5.Name = "A5";
            
    FormulaData C5 = IF((B5 >= REF(B5, 1) & B1 >= B20), 2,
                IF((B5 >= REF(B5, 1) & B1 < B20), 1,
                IF((B5 < REF(B5, 1) & B1 >= B20), -1,
                IF((B5 < REF(B5, 1) & B1 < B20), -2, 0))));
            C5.Name = "C5";

            FormulaData A6 = IF((B6 >= REF(B6, 1)), 1, 0);
            A6.Name = "A6";
            
    FormulaData C6 = IF((B6 >= REF(B6, 1) & B1 >= B20), 2,
                IF((B6 >= REF(B6, 1) & B1 < B20), 1,
                IF((B6 < REF(B6, 1) & B1 >= B20), -1,
                IF((B6 < REF(B6, 1) & B1 < B20), -2, 0))));
            C6.Name = "C6";

            FormulaData A7 = IF((B7 >= REF(B7, 1)), 1, 0);
            A7.Name = "A7";
            
    FormulaData C7 = IF((B7 >= REF(B7, 1) & B1 >= B20), 2,
                IF((B7 >= REF(B7, 1) & B1 < B20), 1,
                IF((B7 < REF(B7, 1) & B1 >= B20), -1,
                IF((B7 < REF(B7, 1) & B1 < B20), -2, 0))));
            C7.Name = "C7";

            FormulaData A8 = IF((B8 >= REF(B8, 1)), 1, 0);
            A8.Name = "A8";
            
    FormulaData C8 = IF((B8 >= REF(B8, 1) & B1 >= B20), 2,
                IF((B8 >= REF(B8, 1) & B1 < B20), 1,
                IF((B8 < REF(B8, 1) & B1 >= B20), -1,
                IF((B8 < REF(B8, 1) & B1 < B20), -2, 0))));
            C8.Name = "C8";

            FormulaData A9 = IF((B9 >= REF(B9, 1)), 1, 0);
            A9.Name = "A9";
            
    FormulaData C9 = IF((B9 >= REF(B9, 1) & B1 >= B20), 2,
                IF((B9 >= REF(B9, 1) & B1 < B20), 1,
                IF((B9 < REF(B9, 1) & B1 >= B20), -1,
                IF((B9 < REF(B9, 1) & B1 < B20), -2, 0))));
            C9.Name = "C9";

            FormulaData A10 = IF((B10 >= REF(B10, 1)), 1, 0);
            A10.Name = "A10";
            
    FormulaData C10 = IF((B10 >= REF(B10, 1) & B1 >= B20), 2,
                IF((B10 >= REF(B10, 1) & B1 < B20), 1,
                IF((B10 < REF(B10, 1) & B1 >= B20), -1,
                IF((B10 < REF(B10, 1) & B1 < B20), -2, 0))));
            C10.Name = "C10";

            FormulaData A11 = IF((B11 >= REF(B11, 1)), 1, 0);
            A11.Name = "A11";
            
    FormulaData C11 = IF((B11 >= REF(B11, 1) & B1 >= B20), 2,
                IF((B11 >= REF(B11, 1) & B1 < B20), 1,
                IF((B11 < REF(B11, 1) & B1 >= B20), -1,
                IF((B11 < REF(B11, 1) & B1 < B20), -2, 0))));
            C11.Name = "C11";

            FormulaData A12 = IF((B12 >= REF(B12, 1)), 1, 0);
            A12.Name = "A12";
            
    FormulaData C12 = IF((B12 >= REF(B12, 1) & B1 >= B20), 2,
                IF((B12 >= REF(B12, 1) & B1 < B20), 1,
                IF((B12 < REF(B12, 1) & B1 >= B20), -1,
                IF((B12 < REF(B12, 1) & B1 < B20), -2, 0))));
            C12.Name = "C12";

            FormulaData A13 = IF((B13 >= REF(B13, 1)), 1, 0);
            A13.Name = "A13";
            
    FormulaData C13 = IF((B13 >= REF(B13, 1) & B1 >= B20), 2,
                IF((B13 >= REF(B13, 1) & B1 < B20), 1,
                IF((B13 < REF(B13, 1) & B1 >= B20), -1,
                IF((B13 < REF(B13, 1) & B1 < B20), -2, 0))));
            C13.Name = "C13";

            FormulaData A14 = IF((B14 >= REF(B14, 1)), 1, 0);
            A14.Name = "A14";
            
    FormulaData C14 = IF((B14 >= REF(B14, 1) & B1 >= B20), 2,
                IF((B14 >= REF(B14, 1) & B1 < B20), 1,
                IF((B14 < REF(B14, 1) & B1 >= B20), -1,
                IF((B14 < REF(B14, 1) & B1 < B20), -2, 0))));
            C14.Name = "C14";

            FormulaData A15 = IF((B15 >= REF(B15, 1)), 1, 0);
            A15.Name = "A15";
            
    FormulaData C15 = IF((B15 >= REF(B15, 1) & B1 >= B20), 2,
                IF((B15 >= REF(B15, 1) & B1 < B20), 1,
                IF((B15 < REF(B15, 1) & B1 >= B20), -1,
                IF((B15 < REF(B15, 1) & B1 < B20), -2, 0))));
            C15.Name = "C15";

            FormulaData A16 = IF((B16 >= REF(B16, 1)), 1, 0);
            A16.Name = "A16";
            
    FormulaData C16 = IF((B16 >= REF(B16, 1) & B1 >= B20), 2,
                IF((B16 >= REF(B16, 1) & B1 < B20), 1,
                IF((B16 < REF(B16, 1) & B1 >= B20), -1,
                IF((B16 < REF(B16, 1) & B1 < B20), -2, 0))));
            C16.Name = "C16";

            FormulaData A17 = IF((B17 >= REF(B17, 1)), 1, 0);
            A17.Name = "A17";
            
    FormulaData C17 = IF((B17 >= REF(B17, 1) & B1 >= B20),
                2, IF((B17 >= REF(B17, 1) & B1 < B20), 1,
                IF((B17 < REF(B17, 1) & B1 >= B20), -1,
                IF((B17 < REF(B17, 1) & B1 < B20), -2, 0))));
            C17.Name = "C17";

            FormulaData A18 = IF((B18 >= REF(B18, 1)), 1, 0);
            A18.Name = "A18";
            
    FormulaData C18 = IF((B18 >= REF(B18, 1) & B1 >= B20), 2,
                IF((B18 >= REF(B18, 1) & B1 < B20), 1,
                IF((B18 < REF(B18, 1) & B1 >= B20), -1,
                IF((B18 < REF(B18, 1) & B1 < B20), -2, 0))));
            C18.Name = "C18";

            FormulaData A19 = IF((B19 >= REF(B19, 1)), 1, 0);
            A19.Name = "A19";
            
    FormulaData C19 = IF((B19 >= REF(B19, 1) & B1 >= B20), 2,
                IF((B19 >= REF(B19, 1) & B1 < B20), 1,
                IF((B19 < REF(B19, 1) & B1 >= B20), -1,
                IF((B19 < REF(B19, 1) & B1 < B20), -2, 0))));
            C19.Name = "C19";

            FormulaData A20 = IF((B20 >= REF(B20, 1)), 1, 0);
            A20.Name = "A20";
            
    FormulaData C20 = IF((B20 >= REF(B20, 1) & B1 >= B20), 2,
                IF((B20 >= REF(B20, 1) & B1 < B20), 1,
                IF((B20 < REF(B20, 1) & B1 >= B20), -1,
                IF((B20 < REF(B20, 1) & B1 < B20), -2, 0))));
            C20.Name = "C20";

            // Total counts the filters that did not fall this bar, from 0 to 20. If the fastest 12
            // rose and the slowest 8 fell, Total is 12.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            
    FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // BSL is 1 when the rising-filter count grew since the previous bar, -1 when it
            // shrank, and 0 when unchanged. Mode 1 markers need a non-zero BSL, so unchanged bars
            // get none.
            FormulaData BSL = IF((Total > REF(Total, 1)), 1,
                IF((Total < REF(Total, 1)), -1, 0));
            BSL.Name = "BSL";
            
    // Closeup treats an unchanged close as up, so Closeup and CloseDn split every bar with two
    // valid closes. The first bar has no previous close, so both fail there. Within each marker
    // pair, Closeup picks the white-brush candle and CloseDn the filled one.
    FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            
    FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Buys - Strongest
            FormulaData AA1 = IF(DALDARA == 1 & BSL == -1 & Closeup, STOCK, double.NaN);
            // Mode 1 candles are dark red while BSL is -1 and green while it is 1. AA1 and AA3
            // take the white brush on up closes, and AA2 and AA4 take the filled brush on down
            // closes.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
    // Same falling-count condition as AA1, drawn filled on down closes.
    FormulaData AA2 = IF(DALDARA == 1 & BSL == -1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
    // Rising count with an up close: green outline with white brush.
    FormulaData AA3 = IF(DALDARA == 1 & BSL == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            
    // Rising count with a down close: filled green.
    FormulaData AA4 = IF(DALDARA == 1 & BSL == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // Sells
            FormulaData AA5 = IF(DALDARA == 2 & C1 == -2 & Closeup, STOCK,
                IF(DALDARA == 3 & C2 == -2 & Closeup, STOCK,
                IF(DALDARA == 4 & C3 == -2 & Closeup, STOCK,
                IF(DALDARA == 5 & C4 == -2 & Closeup, STOCK,
                IF(DALDARA == 6 & C5 == -2 & Closeup, STOCK,
                IF(DALDARA == 7 & C6 == -2 & Closeup, STOCK,
                IF(DALDARA == 8 & C7 == -2 & Closeup, STOCK,
                IF(DALDARA == 9 & C8 == -2 & Closeup, STOCK,
                IF(DALDARA == 10 & C9 == -2 & Closeup, STOCK,
                IF(DALDARA == 11 & C10 == -2 & Closeup, STOCK,
                IF(DALDARA == 12 & C11 == -2 & Closeup, STOCK,
                IF(DALDARA == 13 & C12 == -2 & Closeup, STOCK,
                IF(DALDARA == 14 & C13 == -2 & Closeup, STOCK,
                IF(DALDARA == 15 & C14 == -2 & Closeup, STOCK,
                IF(DALDARA == 16 & C15 == -2 & Closeup, STOCK,
                IF(DALDARA == 17 & C16 == -2 & Closeup, STOCK,
                IF(DALDARA == 18 & C17 == -2 & Closeup, STOCK,
                IF(DALDARA == 19 & C18 == -2 & Closeup, STOCK,
                IF(DALDARA == 20 & C19 == -2 & Closeup, STOCK,
                IF(DALDARA == 21 & C20 == -2 & Closeup, STOCK,
                double.NaN))))))))))))))))))));
            // Modes 2 to 21 each select one state series Ck with k = DALDARA - 1, so DALDARA 5
            // uses C4. DALDARA is one value for all bars, so at most one branch of the chain can
            // match. AA5 draws when that state is -2 (falling filter, B1 below B20) on an up
            // close.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
    // Same -2 state as AA5 on down closes, drawn filled red.
    FormulaData AA6 = IF(DALDARA == 2 & C1 == -2 & CloseDn, STOCK,
                IF(DALDARA == 3 & C2 == -2 & CloseDn, STOCK,
                IF(DALDARA == 4 & C3 == -2 & CloseDn, STOCK,
                IF(DALDARA == 5 & C4 == -2 & CloseDn, STOCK,
                IF(DALDARA == 6 & C5 == -2 & CloseDn, STOCK,
                IF(DALDARA == 7 & C6 == -2 & CloseDn, STOCK,
                IF(DALDARA == 8 & C7 == -2 & CloseDn, STOCK,
                IF(DALDARA == 9 & C8 == -2 & CloseDn, STOCK,
                IF(DALDARA == 10 & C9 == -2 & CloseDn, STOCK,
                IF(DALDARA == 11 & C10 == -2 & CloseDn, STOCK,
                IF(DALDARA == 12 & C11 == -2 & CloseDn, STOCK,
                IF(DALDARA == 13 & C12 == -2 & CloseDn, STOCK,
                IF(DALDARA == 14 & C13 == -2 & CloseDn, STOCK,
                IF(DALDARA == 15 & C14 == -2 & CloseDn, STOCK,
                IF(DALDARA == 16 & C15 == -2 & CloseDn, STOCK,
                IF(DALDARA == 17 & C16 == -2 & CloseDn, STOCK,
                IF(DALDARA == 18 & C17 == -2 & CloseDn, STOCK,
                IF(DALDARA == 19 & C18 == -2 & CloseDn, STOCK,
                IF(DALDARA == 20 & C19 == -2 & CloseDn, STOCK,
                IF(DALDARA == 21 & C20 == -2 & CloseDn, STOCK,
                double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
    // State 2, a rising filter with B1 at or above B20, on up closes. Drawn as a lime outline with
    // white brush.
    FormulaData AA7 = IF(DALDARA == 2 & C1 == 2 & Closeup, STOCK,
                IF(DALDARA == 3 & C2 == 2 & Closeup, STOCK,
                IF(DALDARA == 4 & C3 == 2 & Closeup, STOCK,
                IF(DALDARA == 5 & C4 == 2 & Closeup, STOCK,
                IF(DALDARA == 6 & C5 == 2 & Closeup, STOCK,
                IF(DALDARA == 7 & C6 == 2 & Closeup, STOCK,
                IF(DALDARA == 8 & C7 == 2 & Closeup, STOCK,
                IF(DALDARA == 9 & C8 == 2 & Closeup, STOCK,
                IF(DALDARA == 10 & C9 == 2 & Closeup, STOCK,
                IF(DALDARA == 11 & C10 == 2 & Closeup, STOCK,
                IF(DALDARA == 12 & C11 == 2 & Closeup, STOCK,
                IF(DALDARA == 13 & C12 == 2 & Closeup, STOCK,
                IF(DALDARA == 14 & C13 == 2 & Closeup, STOCK,
                IF(DALDARA == 15 & C14 == 2 & Closeup, STOCK,
                IF(DALDARA == 16 & C15 == 2 & Closeup, STOCK,
                IF(DALDARA == 17 & C16 == 2 & Closeup, STOCK,
                IF(DALDARA == 18 & C17 == 2 & Closeup, STOCK,
                IF(DALDARA == 19 & C18 == 2 & Closeup, STOCK,
                IF(DALDARA == 20 & C19 == 2 & Closeup, STOCK,
                IF(DALDARA == 21 & C20 == 2 & Closeup, STOCK,
                double.NaN))))))))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            // State 2 on down closes, drawn filled lime. With AA7, every bar in state 2 gets one
            // lime candle once a previous close exists.
            FormulaData AA8 = IF(DALDARA == 2 & C1 == 2 & CloseDn, STOCK,
                IF(DALDARA == 3 & C2 == 2 & CloseDn, STOCK,
                IF(DALDARA == 4 & C3 == 2 & CloseDn, STOCK,
                IF(DALDARA == 5 & C4 == 2 & CloseDn, STOCK,
                IF(DALDARA == 6 & C5 == 2 & CloseDn, STOCK,
                IF(DALDARA == 7 & C6 == 2 & CloseDn, STOCK,
                IF(DALDARA == 8 & C7 == 2 & CloseDn, STOCK,
                IF(DALDARA == 9 & C8 == 2 & CloseDn, STOCK,
                IF(DALDARA == 10 & C9 == 2 & CloseDn, STOCK,
                IF(DALDARA == 11 & C10 == 2 & CloseDn, STOCK,
                IF(DALDARA == 12 & C11 == 2 & CloseDn, STOCK,
                IF(DALDARA == 13 & C12 == 2 & CloseDn, STOCK,
                IF(DALDARA == 14 & C13 == 2 & CloseDn, STOCK,
                IF(DALDARA == 15 & C14 == 2 & CloseDn, STOCK,
                IF(DALDARA == 16 & C15 == 2 & CloseDn, STOCK,
                IF(DALDARA == 17 & C16 == 2 & CloseDn, STOCK,
                IF(DALDARA == 18 & C17 == 2 & CloseDn, STOCK,
                IF(DALDARA == 19 & C18 == 2 & CloseDn, STOCK,
                IF(DALDARA == 20 & C19 == 2 & CloseDn, STOCK,
                IF(DALDARA == 21 & C20 == 2 & CloseDn, STOCK,
                double.NaN))))))))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

            // State -1, a falling filter with B1 at or above B20, on up closes. Drawn in dark red
            // with white brush.
            FormulaData AA9 = IF(DALDARA == 2 & C1 == -1 & Closeup, STOCK,
                IF(DALDARA == 3 & C2 == -1 & Closeup, STOCK,
                IF(DALDARA == 4 & C3 == -1 & Closeup, STOCK,
                IF(DALDARA == 5 & C4 == -1 & Closeup, STOCK,
                IF(DALDARA == 6 & C5 == -1 & Closeup, STOCK,
                IF(DALDARA == 7 & C6 == -1 & Closeup, STOCK,
                IF(DALDARA == 8 & C7 == -1 & Closeup, STOCK,
                IF(DALDARA == 9 & C8 == -1 & Closeup, STOCK,
                IF(DALDARA == 10 & C9 == -1 & Closeup, STOCK,
                IF(DALDARA == 11 & C10 == -1 & Closeup, STOCK,
                IF(DALDARA == 12 & C11 == -1 & Closeup, STOCK,
                IF(DALDARA == 13 & C12 == -1 & Closeup, STOCK,
                IF(DALDARA == 14 & C13 == -1 & Closeup, STOCK,
                IF(DALDARA == 15 & C14 == -1 & Closeup, STOCK,
                IF(DALDARA == 16 & C15 == -1 & Closeup, STOCK,
                IF(DALDARA == 17 & C16 == -1 & Closeup, STOCK,
                IF(DALDARA == 18 & C17 == -1 & Closeup, STOCK,
                IF(DALDARA == 19 & C18 == -1 & Closeup, STOCK,
                IF(DALDARA == 20 & C19 == -1 & Closeup, STOCK,
                IF(DALDARA == 21 & C20 == -1 & Closeup, STOCK,
                double.NaN))))))))))))))))))));
            AA9.Name = "AA9";

            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
    // State -1 on down closes, filled dark red.
    FormulaData AA10 = IF(DALDARA == 2 & C1 == -1 & CloseDn, STOCK,
                IF(DALDARA == 3 & C2 == -1 & CloseDn, STOCK,
                IF(DALDARA == 4 & C3 == -1 & CloseDn, STOCK,
                IF(DALDARA == 5 & C4 == -1 & CloseDn, STOCK,
                IF(DALDARA == 6 & C5 == -1 & CloseDn, STOCK,
                IF(DALDARA == 7 & C6 == -1 & CloseDn, STOCK,
                IF(DALDARA == 8 & C7 == -1 & CloseDn, STOCK,
                IF(DALDARA == 9 & C8 == -1 & CloseDn, STOCK,
                IF(DALDARA == 10 & C9 == -1 & CloseDn, STOCK,
                IF(DALDARA == 11 & C10 == -1 & CloseDn, STOCK,
                IF(DALDARA == 12 & C11 == -1 & CloseDn, STOCK,
                IF(DALDARA == 13 & C12 == -1 & CloseDn, STOCK,
                IF(DALDARA == 14 & C13 == -1 & CloseDn, STOCK,
                IF(DALDARA == 15 & C14 == -1 & CloseDn, STOCK,
                IF(DALDARA == 16 & C15 == -1 & CloseDn, STOCK,
                IF(DALDARA == 17 & C16 == -1 & CloseDn, STOCK,
                IF(DALDARA == 18 & C17 == -1 & CloseDn, STOCK,
                IF(DALDARA == 19 & C18 == -1 & CloseDn, STOCK,
                IF(DALDARA == 20 & C19 == -1 & CloseDn, STOCK,
                IF(DALDARA == 21 & C20 == -1 & CloseDn, STOCK,
                double.NaN))))))))))))))))))));
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
    // State 1, a rising filter with B1 below B20, on up closes. Drawn in dark green with white
    // brush.
    FormulaData AA11 = IF(DALDARA == 2 & C1 == 1 & Closeup, STOCK,
                IF(DALDARA == 3 & C2 == 1 & Closeup, STOCK,
                IF(DALDARA == 4 & C3 == 1 & Closeup, STOCK,
                IF(DALDARA == 5 & C4 == 1 & Closeup, STOCK,
                IF(DALDARA == 6 & C5 == 1 & Closeup, STOCK,
                IF(DALDARA == 7 & C6 == 1 & Closeup, STOCK,
                IF(DALDARA == 8 & C7 == 1 & Closeup, STOCK,
                IF(DALDARA == 9 & C8 == 1 & Closeup, STOCK,
                IF(DALDARA == 10 & C9 == 1 & Closeup, STOCK,
                IF(DALDARA == 11 & C10 == 1 & Closeup, STOCK,
                IF(DALDARA == 12 & C11 == 1 & Closeup, STOCK,
                IF(DALDARA == 13 & C12 == 1 & Closeup, STOCK,
                IF(DALDARA == 14 & C13 == 1 & Closeup, STOCK,
                IF(DALDARA == 15 & C14 == 1 & Closeup, STOCK,
                IF(DALDARA == 16 & C15 == 1 & Closeup, STOCK,
                IF(DALDARA == 17 & C16 == 1 & Closeup, STOCK,
                IF(DALDARA == 18 & C17 == 1 & Closeup, STOCK,
                IF(DALDARA == 19 & C18 == 1 & Closeup, STOCK,
                IF(DALDARA == 20 & C19 == 1 & Closeup, STOCK,
                IF(DALDARA == 21 & C20 == 1 & Closeup, STOCK,
                double.NaN))))))))))))))))))));
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            // State 1 on down closes, filled dark green. State 0 matches none of AA5 to AA12, so
            // such bars get no mode 2 to 21 candle.
            FormulaData AA12 = IF(DALDARA == 2 & C1 == 1 & CloseDn, STOCK,
                IF(DALDARA == 3 & C2 == 1 & CloseDn, STOCK,
                IF(DALDARA == 4 & C3 == 1 & CloseDn, STOCK,
                IF(DALDARA == 5 & C4 == 1 & CloseDn, STOCK,
                IF(DALDARA == 6 & C5 == 1 & CloseDn, STOCK,
                IF(DALDARA == 7 & C6 == 1 & CloseDn, STOCK,
                IF(DALDARA == 8 & C7 == 1 & CloseDn, STOCK,
                IF(DALDARA == 9 & C8 == 1 & CloseDn, STOCK,
                IF(DALDARA == 10 & C9 == 1 & CloseDn, STOCK,
                IF(DALDARA == 11 & C10 == 1 & CloseDn, STOCK,
                IF(DALDARA == 12 & C11 == 1 & CloseDn, STOCK,
                IF(DALDARA == 13 & C12 == 1 & CloseDn, STOCK,
                IF(DALDARA == 14 & C13 == 1 & CloseDn, STOCK,
                IF(DALDARA == 15 & C14 == 1 & CloseDn, STOCK,
                IF(DALDARA == 16 & C15 == 1 & CloseDn, STOCK,
                IF(DALDARA == 17 & C16 == 1 & CloseDn, STOCK,
                IF(DALDARA == 18 & C17 == 1 & CloseDn, STOCK,
                IF(DALDARA == 19 & C18 == 1 & CloseDn, STOCK,
                IF(DALDARA == 20 & C19 == 1 & CloseDn, STOCK,
                IF(DALDARA == 21 & C20 == 1 & CloseDn, STOCK,
                double.NaN))))))))))))))))))));
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            // Below PL
            FormulaData AA13 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Mode 22 places the close against the DD/DD1 band. AA13 and AA14 cover closes
            // strictly below PLmn, split by the close's direction.
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
    FormulaData AA14 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
    // AA15 and AA16 cover closes at or above PLmx in blue. A close exactly equal to PLmx lands
    // here.
    FormulaData AA15 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
    FormulaData AA16 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Between PL
            FormulaData AA17 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            // Closes inside the band, PLmn <= CLOSE < PLmx, are drawn gold. The three zones
            // together cover every non-NaN close. When DD equals DD1 this zone is empty: with PLmn
            // = PLmx = 100, a close of 100 goes to AA15 or AA16.
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
    FormulaData AA18 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // With Cloud Fill
            FormulaData AA19 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // Mode 23 applies the same three-zone split to the Tenkan/Kijun band. AA19 and AA20
            // cover closes below MnTK.
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
    FormulaData AA20 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above MxTK, in blue, with AA21 for up closes and AA22 for down.
            FormulaData AA21 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
    FormulaData AA22 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Closes between MnTK inclusive and MxTK exclusive, in gold. With Tenkan 98 and Kijun
            // 102, a close of 100 matches here.
            FormulaData AA23 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
    FormulaData AA24 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Turns off text display for all twenty-four marker series.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);

            // Returns the drawn lines, fills and marker candles. The filters, flags, states,
            // counts and band bounds are left out of the package; they only feed the series that
            // are returned.
            return new FormulaPackage(new FormulaData[] { MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, FILL1, FILL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILL3, FILL4, FILL5, FILL6, FILL7, FILL8, DD, DD1, WD, FILL9, FILL10, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24 });
        }

        /// <summary>
        /// Fixed display name, unrelated to the parameters.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Fixed descriptive text for the indicator. It does not affect any computed series.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}

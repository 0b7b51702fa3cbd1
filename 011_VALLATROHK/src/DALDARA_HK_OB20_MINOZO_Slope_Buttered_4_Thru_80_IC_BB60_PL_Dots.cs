/*
 * Draws a price overlay with several parts: bands around an average, Ichimoku-style lines with
 * shaded fills, short pivot lines, and bar colouring picked by the DALDARA parameter. The
 * constructor registers seven float parameters, and the matching fields hold the values that Run
 * reads. Run builds every series from the bar prices in one pass and returns them together in a
 * single FormulaPackage. The colouring path turns twenty Butterworth filters of the bar midpoint
 * into up/down flags and a count, then combines these with the close's direction into sixteen
 * STOCK series. Only the series chosen by DALDARA hold values; the rest are NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{       
    /// <summary>
    /// Tags the class with the category string "HK".
    /// </summary>
    [UserCategoryAttribute("HK")]
    
    public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for both the typical-price average and the STDP of CLOSE that set the band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of STDP for the inner pair HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier of STDP for the outer pair HL2 and LL2; the defaults 1 and 2 put the outer
        /// pair twice as far from MID.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window of the highest high and lowest low whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways in Run: as the Kijun window, as the REF offset of both Senkou lines,
        /// doubled as the SenkouB window, and negated as the Chikou offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with 0 only, so any nonzero value, not just 1, makes Chikou plot.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Chooses the bar-colouring rule: 1 to 21 use the filter slopes, 22 the pivot pair and 23
        /// the Tenkan/Kijun pair.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_MINOZO_Slope_Buttered_4_Thru_80_IC_BB60_PL_Dots()
        {
            // All of these are float parameters, so DALDARA is matched by exact equality with whole
            // values. A fractional DALDARA selects no colouring rule.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.FloatType); //default period
            // P1 and P2 have overlapping ranges, so P1 can be set above P2; the inner and outer
            // bands then swap sides.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.FloatType);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FloatType);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FloatType);//default period
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FloatType);//default period
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FloatType);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FloatType);
        }

        /// <summary>
        /// Builds the overlay from the bar data in DP.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, ahead of every expression below that reads H, L, C, OPEN or CLOSE.
            DataProvider = DP;
            //BBONE
            var MID = REF(MA((H + L + C) / 3.0, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Example with defaults: MID 100 and STDP 2 give HL 102, LL 98, HL2 104 and LL2 96.
            var HL = (MID + P1 * STDP(CLOSE, BBN)); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = (MID - P1 * STDP(CLOSE, BBN)); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            var HL2 = (MID + P2 * STDP(CLOSE, BBN)); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = (MID - P2 * STDP(CLOSE, BBN)); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            // Only the labels are turned off; the band lines are still returned and drawn with the
            // attributes set above.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //IoKu CLOUD

            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            //ChikouSpan =REF(Close,-Kijunsen Period)
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, (REF(C, (-KIJUNPERIOD))));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK give the lower and upper of Tenkan and Kijun on each bar; the cloud
            // fills and the DALDARA 23 rule use them.
            var MnTK = MIN((Tenkan), (Kijun));
            MnTK.Name = "MnTK";

            var MxTK = MAX((Tenkan), (Kijun));
            MxTK.Name = "MxTK";
            var BLTK = ((Tenkan) >= (Kijun));
            BLTK.Name = "BLTK";
            var BRTK = ((Tenkan) < (Kijun));
            BRTK.Name = "BRTK";
            //SenkouSpanA =(Tenkan+ Kijun)/2, KijunSen's Termcount into offset
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // With the default KIJUNPERIOD 26, the high-low window here is 52 bars, and the result
            // gets the same offset of 26 as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB bound the cloud from below and above, whichever Senkou line is
            // higher.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = ((SenkouA) >= (SenkouB));
            BLSAB.Name = "BLSAB";
            var BRSAB = ((SenkouA) < (SenkouB));
            BRSAB.Name = "BRSAB";
            // Shades only where both Tenkan and Kijun are above the whole cloud, because the lower
            // of the pair must exceed the upper Senkou line.
            var GRSAA_A = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            GRSAA_A.SetAttrs("Brush#307FFF00");

            // The mirror case: shades where the higher of Tenkan and Kijun is still below the
            // lower Senkou line.
            var RDSAB_A = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            RDSAB_A.SetAttrs("Brush#30F4A460");

            // GRSAB and RDSAB use strict tests, so on a bar where SenkouA equals SenkouB neither
            // fill is drawn.
            var GRSAB = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            GRSAB.SetAttrs("Brush#300000FF");

            var RDSAB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            RDSAB.SetAttrs("Brush#30FF0000");

            // Tenkan above Kijun uses one brush and Kijun above Tenkan the other; when they are
            // equal, neither fill is drawn.
            var GRTK = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            GRTK.SetAttrs("Brush#3500FFFF");

            var RDTK = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            RDTK.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //PIVOT LINE

            var DD = REF(MA((H + L + C) / 3.0, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Same construction as DD, but over 15 bars.
            var WD = REF(MA((H + L + C) / 3.0, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of DD and DD1; the DALDARA 22 rule tests the
            // close against them.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Strict tests again: when DD equals DD1, neither GR1 nor RD1 fills.
            var GR1 = FILLRGN((DD > DD1), DD, DD1); GR1.SetAttrs("Brush#5000FF00");
            var RD1 = FILLRGN((DD < DD1), DD, DD1); RD1.SetAttrs("Brush#80008000");

            //Butter
            var B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 4);
            B1.Name = "B1";

            var B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 8);
            B2.Name = "B2";

            var B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 12);
            B3.Name = "B3";

            var B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 16);
            B4.Name = "B4";

            var B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 20);
            B5.Name = "B5";

            var B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 24);
            B6.Name = "B6";

            var B7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 28);
            B7.Name = "B7";

            var B8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 32);
            B8.Name = "B8";

            var B9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 36);
            B9.Name = "B9";

            var B10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 40);
            B10.Name = "B10";

            var B11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 44);
            B11.Name = "B11";

            var B12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 48);
            B12.Name = "B12";

            var B13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 52);
            B13.Name = "B13";

            var B14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 56);
            B14.Name = "B14";

            var B15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 60);
            B15.Name = "B15";

            var B16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 64);
            B16.Name = "B16";

            var B17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 68);
            B17.Name = "B17";

            var B18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 72);
            B18.Name = "B18";

            var B19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 76);
            B19.Name = "B19";

            var B20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 80);
            B20.Name = "B20";

            //SLOPE

            var SLOPE1 = ROR(B1, 2);
            SLOPE1.Name = "SLOPE1";

            var SLOPE2 = ROR(B2, 2);
            SLOPE2.Name = "SLOPE2";

            var SLOPE3 = ROR(B3, 2);
            SLOPE3.Name = "SLOPE3";

            var SLOPE4 = ROR(B4, 2);
            SLOPE4.Name = "SLOPE4";

            var SLOPE5 = ROR(B5, 2);
            SLOPE5.Name = "SLOPE5";

            var SLOPE6 = ROR(B6, 2);
            SLOPE6.Name = "SLOPE6";

            var SLOPE7 = ROR(B7, 2);
            SLOPE7.Name = "SLOPE7";

            var SLOPE8 = ROR(B8, 2);
            SLOPE8.Name = "SLOPE8";

            var SLOPE9 = ROR(B9, 2);
            SLOPE9.Name = "SLOPE9";

            var SLOPE10 = ROR(B10, 2);
            SLOPE10.Name = "SLOPE10";

            var SLOPE11 = ROR(B11, 2);
            SLOPE11.Name = "SLOPE11";

            var SLOPE12 = ROR(B12, 2);
            SLOPE12.Name = "SLOPE12";

            var SLOPE13 = ROR(B13, 2);
            SLOPE13.Name = "SLOPE13";

            var SLOPE14 = ROR(B14, 2);
            SLOPE14.Name = "SLOPE14";

            var SLOPE15 = ROR(B15, 2);
            SLOPE15.Name = "SLOPE15";

            var SLOPE16 = ROR(B16, 2);
            SLOPE16.Name = "SLOPE16";

            var SLOPE17 = ROR(B17, 2);
            SLOPE17.Name = "SLOPE17";

            var SLOPE18 = ROR(B18, 2);
            SLOPE18.Name = "SLOPE18";

            var SLOPE19 = ROR(B19, 2);
            SLOPE19.Name = "SLOPE19";

            var SLOPE20 = ROR(B20, 2);
            SLOPE20.Name = "SLOPE20";

            //A

            var A1 = IF((SLOPE1 >= 0), (1), (0));

            A1.Name = "A1";

            var A2 = IF((SLOPE2 >= 0), (1), (0));

            A2.Name = "A2";

            var A3 = IF((SLOPE3 >= 0), (1), (0));

            A3.Name = "A3";

            var A4 = IF((SLOPE4 >= 0), (1), (0));

            A4.Name = "A4";

            var A5 = IF((SLOPE5 >= 0), (1), (0));

            A5.Name = "A5";

            var A6 = IF((SLOPE6 >= 0), (1), (0));

            A6.Name = "A6";

            var A7 = IF((SLOPE7 >= 0), (1), (0));

            A7.Name = "A7";

            var A8 = IF((SLOPE8 >= 0), (1), (0));

            A8.Name = "A8";

            var A9 = IF((SLOPE9 >= 0), (1), (0));

            A9.Name = "A9";

            var A10 = IF((SLOPE10 >= 0), (1), (0));

            A10.Name = "A10";

            var A11 = IF((SLOPE11 >= 0), (1), (0));

            A11.Name = "A11";

            var A12 = IF((SLOPE12 >= 0), (1), (0));

            A12.Name = "A12";

            var A13 = IF((SLOPE13 >= 0), (1), (0));

            A13.Name = "A13";

            var A14 = IF((SLOPE14 >= 0), (1), (0));

            A14.Name = "A14";

            var A15 = IF((SLOPE15 >= 0), (1), (0));

            A15.Name = "A15";

            var A16 = IF((SLOPE16 >= 0), (1), (0));

            A16.Name = "A16";

            var A17 = IF((SLOPE17 >= 0), (1), (0));

            A17.Name = "A17";

            var A18 = IF((SLOPE18 >= 0), (1), (0));

            A18.Name = "A18";

            var A19 = IF((SLOPE19 >= 0), (1), (0));

            A19.Name = "A19";

            var A20 = IF((SLOPE20 >= 0), (1), (0));

            A20.Name = "A20";

            // Counts how many of the twenty flags are 1, so Total runs from 0 to 20. Example: if
            // the sixteen shortest filters are rising and the four longest are falling, Total is
            // 16.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);

            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // A close equal to the one before counts as up. CLOSEDN is the exact complement, so
            // each bar with both closes present goes to one of the two.
            var CLOSEUP = (CLOSE >= REF(CLOSE, 1));
            CLOSEUP.Name = "Closeup";

            var CLOSEDN = (CLOSE < REF(CLOSE, 1));
            CLOSEDN.Name = "CloseDn";

            // For DALDARA 1 the rule compares Total with the previous bar: a falling count draws a
            // hollow dark-red bar here. For DALDARA 2 through 21 the rule reads one flag, A(DALDARA-1), so
            // DALDARA 2 tests A1 (period 4) and DALDARA 21 tests A20 (period 80). A flag of 0 means that
            // filter's slope was negative.
            var AA1 = IF((DALDARA == 1.000) & (Total < REF(Total, 1)) & (CLOSEUP), STOCK, IF((DALDARA == 2.000) & (A1 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 3.000) & (A2 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 4.000) & (A3 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 5.000) & (A4 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 6.000) & (A5 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 7.000) & (A6 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 8.000) & (A7 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 9.000) & (A8 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 10.000) & (A9 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 11.000) & (A10 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 12.000) & (A11 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 13.000) & (A12 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 14.000) & (A13 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 15.000) & (A14 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 16.000) & (A15 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 17.000) & (A16 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 18.000) & (A17 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 19.000) & (A18 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 20.000) & (A19 == 0) & (CLOSEUP), STOCK, IF((DALDARA == 21.000) & (A20 == 0) & (CLOSEUP), STOCK, double.NaN)))))))))))))))))))));

            AA1.Name = "AA1";

            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");  //50% RED

            // Same selection as AA1, but for down closes, so the bar is filled dark red. For any
            // DALDARA from 1 to 21, AA1 to AA4 split each bar by two complementary tests, so one
            // series at most draws it.
            var AA2 = IF((DALDARA == 1.000) & (Total < REF(Total, 1)) & (CLOSEDN), STOCK, IF((DALDARA == 2.000) & (A1 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 3.000) & (A2 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 4.000) & (A3 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 5.000) & (A4 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 6.000) & (A5 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 7.000) & (A6 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 8.000) & (A7 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 9.000) & (A8 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 10.000) & (A9 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 11.000) & (A10 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 12.000) & (A11 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 13.000) & (A12 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 14.000) & (A13 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 15.000) & (A14 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 16.000) & (A15 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 17.000) & (A16 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 18.000) & (A17 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 19.000) & (A18 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 20.000) & (A19 == 0) & (CLOSEDN), STOCK, IF((DALDARA == 21.000) & (A20 == 0) & (CLOSEDN), STOCK, double.NaN)))))))))))))))))))));

            AA2.Name = "AA2";

            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");  //FULL RED

            // Uses the opposite test to AA1: Total not falling, or the chosen flag equal to 1.
            // With the same close direction, every bar left out of AA1 lands here for DALDARA 1 to
            // 21.
            var AA3 = IF(((DALDARA == 1.000) & (Total >= REF(Total, 1))) & (CLOSEUP), STOCK, IF((DALDARA == 2.000) & (A1 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 3.000) & (A2 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 4.000) & (A3 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 5.000) & (A4 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 6.000) & (A5 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 7.000) & (A6 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 8.000) & (A7 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 9.000) & (A8 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 10.000) & (A9 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 11.000) & (A10 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 12.000) & (A11 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 13.000) & (A12 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 14.000) & (A13 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 15.000) & (A14 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 16.000) & (A15 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 17.000) & (A16 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 18.000) & (A17 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 19.000) & (A18 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 20.000) & (A19 == 1) & (CLOSEUP), STOCK, IF((DALDARA == 21.000) & (A20 == 1) & (CLOSEUP), STOCK, double.NaN)))))))))))))))))))));

            AA3.Name = "AA3";

            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");  //50% BLUE


            // The down-close partner of AA3; with AA1 to AA3 it covers each of the four mixes of
            // flag state and close direction.
            var AA4 = IF(((DALDARA == 1.000) & (Total >= REF(Total, 1))) & (CLOSEDN), STOCK, IF((DALDARA == 2.000) & (A1 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 3.000) & (A2 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 4.000) & (A3 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 5.000) & (A4 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 6.000) & (A5 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 7.000) & (A6 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 8.000) & (A7 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 9.000) & (A8 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 10.000) & (A9 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 11.000) & (A10 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 12.000) & (A11 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 13.000) & (A12 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 14.000) & (A13 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 15.000) & (A14 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 16.000) & (A15 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 17.000) & (A16 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 18.000) & (A17 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 19.000) & (A18 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 20.000) & (A19 == 1) & (CLOSEDN), STOCK, IF((DALDARA == 21.000) & (A20 == 1) & (CLOSEDN), STOCK, double.NaN)))))))))))))))))))));

            AA4.Name = "AA4";

            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");  //FULL BLUE

            // DALDARA 22 colours bars against the pivot pair PLmn and PLmx. Red means the close is
            // below PLmn, blue means it is at or above PLmx, and gold means it is between them (or
            // on PLmn). A close exactly on PLmn, below PLmx, is gold.
            var AA5 = IF((DALDARA == 22.000) & (CLOSE <  PLmn) & (CLOSEUP), STOCK, double.NaN);

            AA5.Name = "AA5";

            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
             
            var AA6 = IF((DALDARA == 22.000) & (CLOSE <  PLmn) & (CLOSEDN), STOCK, double.NaN);

            AA6.Name = "AA6";

            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
             
            // The test is >= PLmx, so a close exactly on the upper pivot is blue, not gold.
            var AA7 = IF((DALDARA == 22.000) & (CLOSE >= PLmx) & (CLOSEUP), STOCK, double.NaN);

            AA7.Name = "AA7";

            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
             
            var AA8 = IF((DALDARA == 22.000) & (CLOSE >= PLmx) & (CLOSEDN), STOCK, double.NaN);

            AA8.Name = "AA8";

            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
             
            // Gold needs PLmn <= CLOSE < PLmx. When DD equals DD1, the two bounds are the same
            // value and no close can be gold: each bar is red or blue.
            var AA9 = IF((DALDARA == 22.000) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CLOSEUP), STOCK, double.NaN);

            AA9.Name = "AA9";

            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
             
            var AA10 = IF((DALDARA == 22.000) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CLOSEDN), STOCK, double.NaN);

            AA10.Name = "AA10";

            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
             
            // DALDARA 23 uses the same red, blue and gold scheme against the lower (MnTK) and upper
            // (MxTK) of Tenkan and Kijun. A close exactly on MnTK, below MxTK, is gold. DALDARA 0, or
            // any value outside 1 to 23, colours no bars at all, because every test compares DALDARA
            // for exact equality.
            var AA11 = IF((DALDARA == 23.000) & (CLOSE < MnTK) & (CLOSEUP), STOCK, double.NaN);

            AA11.Name = "AA11";

            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
             
            var AA12 = IF((DALDARA == 23.000) & (CLOSE < MnTK) & (CLOSEDN), STOCK, double.NaN);

            AA12.Name = "AA12";

            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
             
            // A close exactly on MxTK is blue.
            var AA13 = IF((DALDARA == 23.000) & (CLOSE >= MxTK) & (CLOSEUP), STOCK, double.NaN);

            AA13.Name = "AA13";

            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
             
            var AA14 = IF((DALDARA == 23.000) & (CLOSE >= MxTK) & (CLOSEDN), STOCK, double.NaN);

            AA14.Name = "AA14";

            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
             
            // When Tenkan equals Kijun, MnTK equals MxTK, so this range is empty and AA15 and AA16
            // stay NaN.
            var AA15 = IF((DALDARA == 23.000) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CLOSEUP), STOCK, double.NaN);

            AA15.Name = "AA15";

            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
             
            var AA16 = IF((DALDARA == 23.000) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CLOSEDN), STOCK, double.NaN);

            AA16.Name = "AA16";

            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // As with the other series, only the text labels of the sixteen colouring series are
            // turned off.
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

            // The package holds 37 series. Helper series such as MnTK, PLmx, the B, SLOPE and A
            // series, Total and CLOSEUP are not in the list and affect the chart only through the
            // fills and colouring series that use them.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, GRSAA_A, RDSAB_A, GRSAB, RDSAB,
                                                 GRTK, RDTK, DD, DD1, WD, GR1, RD1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16  }, "");
        }
        /// <summary>
        /// A fixed display name that does not depend on any parameter value.
        /// </summary>
        public override string LongName
        {
            get { return @"Clouds"; }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}

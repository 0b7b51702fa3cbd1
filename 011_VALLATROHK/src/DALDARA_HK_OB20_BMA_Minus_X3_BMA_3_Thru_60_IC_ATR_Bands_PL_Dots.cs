/*
 * Builds a chart overlay in one pass of Run from the bar series H, L, C, OPEN and CLOSE. It draws
 * eight bands around Base, which is MA(MID, 60), where MID is the lagged MA of typical price
 * (H+L+C)/3. It also draws Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded
 * regions between them, and the short Daily Plans lines DD, DD1 and WD. Thirty-four
 * BUTTERWORTHFILTER_2POLE series of (OPEN+CLOSE)/2 are compared in twenty pairs to give a score,
 * Total. The DALDARA field then selects one rule that colours bars through sixteen AA series, each
 * holding STOCK or NaN on every bar. All series are locals built top-down, because later series
 * read earlier ones.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// A single formula class whose constructor registers the tunable parameters and whose Run
    /// override computes and returns every plotted series.
    /// </summary>
    [UserCategoryAttribute("HK")]

    public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Length of the MA over typical price that MID is built from; the 60-bar lengths for Base
        /// and TR are fixed and do not follow it.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for HHV of highs and LLV of lows that gives Tenkan; 9 by default.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, the look-back REF count for SenkouA, SenkouB and Chikou, and half the
        /// SenkouB window; with the default 26, SenkouB spans 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Scalar switch for Chikou: 0 makes the whole Chikou series NaN, and any other value uses
        /// REF(C, -KIJUNPERIOD).
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Picks the bar-colouring rule. 1 tracks the change in Total, 2 to 21 use A1 to A20, 22
        /// uses PLmn/PLmx and 23 uses MnTK/MxTK. Each test is an exact ==, so 0 or a fractional
        /// value like 2.5 matches no rule and leaves all AA series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each AddParam call gives a name followed by three numbers in default, low, high order,
        /// e.g. BBN 60 between 10 and 100, and DALDARA 2 between 0 and 23, so the default colouring
        /// rule is the A1 test.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_X3_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
        }

        /// <summary>
        /// The provider is stored before anything else, ahead of every series computation below.
        /// Each later local may depend only on locals defined above it, so moving a block upward
        /// can reference a series that does not exist yet.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            //==================
            //Scalping Clouds
            //==================
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            var Base = MA(MID, 60);
            Base.Name = "Base";
            var A = 1 * ATR(10);
            A.Name = "A";
            var TR = MA(A, 60);
            TR.Name = "TR";
            // Bands sit symmetrically around Base at ±1.618, ±2.618, ±4.25 and ±6.85 times TR.
            // With Base 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and LB1 to
            // LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
            var UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);



            var UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen carries the same values as Base; it gets its own name and style and is what the
            // package returns for the centre line.
            var Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // window. For example, a 9-bar high of 110 and low of 100 give Tenkan 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is compared as a scalar, so the choice applies to every bar at once
            // rather than bar by bar.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK give the lower and upper of Tenkan and Kijun. The cloud fills below
            // and DALDARA mode 23 use them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            // BLTK and BRTK are complementary tests, and a tie between Tenkan and Kijun counts as
            // BLTK. Neither is returned in the package.
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";



            // SenkouA is the Tenkan/Kijun midpoint and SenkouB the midpoint of a 2*KIJUNPERIOD
            // high/low window, both passed through REF by KIJUNPERIOD. MnSAB and MxSAB give the
            // lower and upper of the two.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // L1L4 shades only where both Tenkan and Kijun lie above both Senkou lines, because
            // MnTK > MxSAB. S1S4 is the mirror case, where both lie below; on other bars neither
            // shades.
            var L1L4 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            L1L4.SetAttrs("Brush#307FFF00");
            var S1S4 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            S1S4.SetAttrs("Brush#30F4A460");
            // LCLD and SCSD, and likewise SWHSS and SWSSH, shade the same pair of lines under
            // opposite strict conditions. When the two lines are equal, neither region of the pair
            // is filled.
            var LCLD = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            LCLD.SetAttrs("Brush#300000FF");
            var SCSD = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            SCSD.SetAttrs("Brush#30FF0000");
            var SWHSS = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            SWHSS.SetAttrs("Brush#3500FFFF");
            var SWSSH = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            SWSSH.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            //==================
            //Daily Plans
            //==================
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PHG and PHR split on DD versus DD1 with strict comparisons, so a bar where DD equals
            // DD1 is shaded by neither.
            var PHG = FILLRGN(DD > DD1, DD, DD1);
            PHG.SetAttrs("Brush#5000FF00");
            var PHR = FILLRGN(DD < DD1, DD, DD1);
            PHR.SetAttrs("Brush#80008000");


            //==================
            //Butterworth Filters
            //==================
            var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            B1.Name = "B1";
            var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
            B2.Name = "B2";
            var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
            B3.Name = "B3";
            var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            B4.Name = "B4";
            var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B5.Name = "B5";
            var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
            B6.Name = "B6";
            var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
            B7.Name = "B7";
            var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            B8.Name = "B8";
            var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
            B9.Name = "B9";
            var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B10.Name = "B10";
            var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
            B11.Name = "B11";
            var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            B12.Name = "B12";
            var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
            B13.Name = "B13";
            var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
            B14.Name = "B14";
            var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B15.Name = "B15";
            var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            B16.Name = "B16";
            var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
            B17.Name = "B17";
            var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
            B18.Name = "B18";
            var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
            B19.Name = "B19";
            var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B20.Name = "B20";
            var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 63);
            B21.Name = "B21";
            var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
            B22.Name = "B22";
            var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 81);
            B23.Name = "B23";
            var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            B24.Name = "B24";
            var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 99);
            B25.Name = "B25";
            var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
            B26.Name = "B26";
            var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 117);
            B27.Name = "B27";
            var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 126);
            B28.Name = "B28";
            var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 135);
            B29.Name = "B29";
            var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
            B30.Name = "B30";
            var B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 153);
            B31.Name = "B31";
            var B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 162);
            B32.Name = "B32";
            var B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 171);
            B33.Name = "B33";
            var B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
            B34.Name = "B34";
            // Each Ai is 1 when the shorter filter is strictly above its length-9i partner and 0
            // otherwise. A1 pairs B1 (3) with B3 (9), and A8 pairs B8 (24) with B22 (72). A tie
            // gives 0.
            var A1 = IF(B1 - B3 > 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF(B2 - B6 > 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF(B3 - B9 > 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF(B4 - B12 > 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF(B5 - B15 > 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF(B6 - B18 > 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF(B7 - B21 > 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF(B8 - B22 > 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF(B9 - B23 > 0, 1, 0);
            A9.Name = "A9";
            var A10 = IF(B10 - B24 > 0, 1, 0);
            A10.Name = "A10";
            var A11 = IF(B11 - B25 > 0, 1, 0);
            A11.Name = "A11";
            var A12 = IF(B12 - B26 > 0, 1, 0);
            A12.Name = "A12";
            var A13 = IF(B13 - B27 > 0, 1, 0);
            A13.Name = "A13";
            var A14 = IF(B14 - B28 > 0, 1, 0);
            A14.Name = "A14";
            var A15 = IF(B15 - B29 > 0, 1, 0);
            A15.Name = "A15";
            var A16 = IF(B16 - B30 > 0, 1, 0);
            A16.Name = "A16";
            var A17 = IF(B17 - B31 > 0, 1, 0);
            A17.Name = "A17";
            var A18 = IF(B18 - B32 > 0, 1, 0);
            A18.Name = "A18";
            var A19 = IF(B19 - B33 > 0, 1, 0);
            A19.Name = "A19";
            var A20 = IF(B20 - B34 > 0, 1, 0);
            A20.Name = "A20";
            // Total counts how many of the twenty pairs have the shorter filter on top, so it
            // ranges from 0 to 20. For example, if A1 to A5 are 1 and the rest 0, Total is 5.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Closeup and CloseDn are exact complements, and an unchanged close counts as Closeup.
            // The AA pairs use this to split the same zone into a hollow bar and a filled bar.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";


            //==================
            //AutomaPricesColors
            //==================
            var AA1 = IF((DALDARA == 1 & Total < REF(Total, 1) & Closeup), STOCK, IF((DALDARA == 2 & A1 == 0 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 0 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 0 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 0 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 0 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 0 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 0 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 0 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 0 & Closeup), STOCK, IF((DALDARA == 11 & A10 == 0 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 0 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 0 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 0 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 0 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 0 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 0 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 0 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 0 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 0 & Closeup), STOCK, IF((DALDARA == 21 & A20 == 0 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA1 to AA4 split one rule into four cases, down or up in the trend test by down or
            // up in the close. For a given DALDARA from 1 to 21, at most one of the four shows a bar.
            // An unchanged Total counts as up and falls in AA3 or AA4.
            var AA2 = IF((DALDARA == 1 & Total < REF(Total, 1) & CloseDn), STOCK, IF((DALDARA == 2 & A1 == 0 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 0 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 0 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 0 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 0 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 0 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 0 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 0 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 0 & CloseDn), STOCK, IF((DALDARA == 11 & A10 == 0 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 0 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 0 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 0 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 0 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 0 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 0 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 0 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 0 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 0 & CloseDn), STOCK, IF((DALDARA == 21 & A20 == 0 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 use the complementary tests, A(k-1) == 1 or Total >= REF(Total, 1), so
            // for DALDARA 1 to 21 each bar lands in exactly one of AA1 to AA4 whenever its values
            // compare.
            var AA3 = IF((DALDARA == 1 & Total >= REF(Total, 1) & Closeup), STOCK, IF((DALDARA == 2 & A1 == 1 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 1 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 1 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 1 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 1 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 1 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 1 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 1 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 1 & Closeup), STOCK, IF((DALDARA == 11 & A10 == 1 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 1 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 1 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 1 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 1 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 1 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 1 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 1 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 1 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 1 & Closeup), STOCK, IF((DALDARA == 21 & A20 == 1 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF((DALDARA == 1 & Total >= REF(Total, 1) & CloseDn), STOCK, IF((DALDARA == 2 & A1 == 1 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 1 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 1 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 1 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 1 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 1 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 1 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 1 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 1 & CloseDn), STOCK, IF((DALDARA == 11 & A10 == 1 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 1 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 1 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 1 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 1 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 1 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 1 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 1 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 1 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 1 & CloseDn), STOCK, IF((DALDARA == 21 & A20 == 1 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by where the close sits against the PLmn/PLmx bracket from the Daily
            // Plans lines: below it, at or above it, or inside it (or on PLmn).
            var AA5 = IF((DALDARA == 22 & CLOSE < PLmn & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF((DALDARA == 22 & CLOSE < PLmn & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF((DALDARA == 22 & CLOSE >= PLmx & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 22 & CLOSE >= PLmx & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three zones against the Tenkan/Kijun bracket MnTK/MxTK.
            var AA11 = IF((DALDARA == 23 & CLOSE < MnTK & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF((DALDARA == 23 & CLOSE < MnTK & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 23 & CLOSE >= MxTK & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 23 & CLOSE >= MxTK & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF((DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
            //==================
            // Package
            //==================
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, L1L4, S1S4, LCLD,
                SCSD, SWHSS, SWSSH, DD, DD1, WD, PHG, PHR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Display name reported for the formula; Description below returns an empty string.
        /// </summary>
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

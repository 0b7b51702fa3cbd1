/*
 * Builds a chart overlay from bar data: bands around a one-bar-lagged typical-price average,
 * Ichimoku lines with shaded cloud regions, a pair of short lagged averages with their own
 * shading, and bar colouring. The constructor registers seven parameters, and Run reads the
 * matching public fields. Run builds every series and returns them in one package. The colouring
 * depends on DALDARA. Modes 1 to 21 compare two-pole Butterworth smoothings of close and open at
 * lengths 3 to 60, mode 22 compares the close with the DD pair, and mode 23 compares it with
 * Tenkan and Kijun.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Buttered_OvsC_3_Thru_60_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window length shared by the band centre average and the STDP of CLOSE that sets band
        /// width.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier for the inner bands HL and LL. Its range of .8 to 3 overlaps P2's range of
        /// 1.8 to 4, so nothing keeps P1 below P2; if P1 is larger, the inner and outer bands swap
        /// places.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for Tenkan; KIJUNPERIOD below sets the Kijun window, the forward shift of both
        /// Senkou lines and the backward shift of Chikou.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou is drawn only when this is nonzero; at 0 every Chikou value is NaN.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects which colouring rule is active in Run; each AA series tests DALDARA with ==, so
        /// only whole numbers from 1 to 23 colour anything.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Only registers parameters; no series is built until Run is called.
        /// </summary>
        public DALDARA_HK_OB20_Buttered_OvsC_3_Thru_60_IC_BB60_PL_Dots()
        {
            // The three numbers after each name appear to be the default and its bounds. DALDARA's
            // bounds of 0 to 23 match the rules in Run: 0 colours no bar, 1 to 21 compare smoothed
            // close with smoothed open, 22 uses the DD pair and 23 uses Tenkan/Kijun.
            AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
        }

        /// <summary>
        /// Builds every series in dependency order (bands, Ichimoku, DD/WD, Butterworth flags, then
        /// the colour series) and returns the drawable ones.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, ahead of every price series used below.
            this.DataProvider = DP;
            // bollinger bands
            var Mid = REF(MA((H + L + C) / 3, BBN), 1);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");
            // The bands are the lagged centre plus or minus a multiple of STDP(CLOSE, BBN). The
            // spread uses CLOSE on the current bar, not the typical price. For example, a centre
            // of 100, a spread of 2 and P1 of 1 give HL 102 and LL 98; P2 of 2 gives HL2 104 and
            // LL2 96.
            var High1 = Mid + P1 * STDP(CLOSE, BBN);
            High1.Name = "HL";
            High1.SetAttrs("Width2,ColorBlack");
            var Low1 = Mid - P1 * STDP(CLOSE, BBN);
            Low1.Name = "LL";
            Low1.SetAttrs("Width2,ColorBlack");
            var High2 = Mid + P2 * STDP(CLOSE, BBN);
            High2.Name = "HL2";
            High2.SetAttrs("Width2,ColorBlack");
            var Low2 = Mid - P2 * STDP(CLOSE, BBN);
            Low2.Name = "LL2";
            Low2.SetAttrs("Width2,ColorBlack");

            // Hides the value text of the band lines; the lines themselves are still returned.
            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(High1, false);
            SETTEXTVISIBLE(Low1, false);
            SETTEXTVISIBLE(High2, false);
            SETTEXTVISIBLE(Low2, false);

            // Midpoint of the highest high and the lowest low over the window. For example, a
            // 9-bar high of 110 and low of 100 give a Tenkan of 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset reads the close KIJUNPERIOD bars later and places it on the
            // current bar, so the line sits that many bars back from the prices it shows.
            var Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // The lower and higher of Tenkan and Kijun. FillRGN1 and FillRGN2 use them to test
            // whether both lines clear the cloud, and DALDARA 23 uses them as its price bands.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // The positive offset shows, on each bar, the Tenkan/Kijun average from KIJUNPERIOD
            // bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Uses a window twice KIJUNPERIOD (52 bars at the default 26) and the same KIJUNPERIOD
            // shift as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // The cloud's bottom and top edges, used for the FillRGN1 and FillRGN2 tests.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Shades from the lower Tenkan/Kijun line down to the cloud top, only where both lines
            // are above the entire cloud.
            var FillRGN1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FillRGN1.SetAttrs("Brush#307FFF00");
            // Shades from the higher Tenkan/Kijun line up to the cloud bottom, only where both
            // lines are below the entire cloud.
            var FillRGN2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillRGN2.SetAttrs("Brush#30F4A460");
            // FillRGN3 and FillRGN4 shade the cloud in two colours depending on which Senkou line
            // is higher; where they are equal, neither applies.
            var FillRGN3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillRGN3.SetAttrs("Brush#300000FF");
            var FillRGN4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillRGN4.SetAttrs("Brush#30FF0000");
            // The same two-colour scheme between Tenkan and Kijun; bars where they are equal get
            // no fill.
            var FillRGN5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillRGN5.SetAttrs("Brush#3500FFFF");
            var FillRGN6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillRGN6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // A 3-bar typical-price average lagged one bar, so it uses bars t-3 to t-1.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back, so DD and DD1 are the last two values of the same short
            // average.
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar typical-price average, also lagged one bar; it is drawn but no rule below
            // reads it.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // The upper and lower of the two latest DD values, which serve as the price bands for
            // DALDARA 22.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The space between DD and DD1 is shaded in one colour while DD rises and another
            // while it falls, and left unshaded when they are equal.
            var BLDD = DD > DD1;
            var FillRGN7 = FILLRGN(BLDD, DD, DD1);
            FillRGN7.SetAttrs("Brush#5000FF00");
            var FillRGN8 = FILLRGN(DD < DD1, DD, DD1);
            FillRGN8.SetAttrs("Brush#80008000");

            // Twenty smoothings of OPEN at lengths 3, 6, ..., 60; each Bk below is paired with BCk
            // of the same length.
            var B1 = BUTTERWORTHFILTER_2POLE(OPEN, 3);
            B1.Name = "B1";
            var B2 = BUTTERWORTHFILTER_2POLE(OPEN, 6);
            B2.Name = "B2";
            var B3 = BUTTERWORTHFILTER_2POLE(OPEN, 9);
            B3.Name = "B3";
            var B4 = BUTTERWORTHFILTER_2POLE(OPEN, 12);
            B4.Name = "B4";
            var B5 = BUTTERWORTHFILTER_2POLE(OPEN, 15);
            B5.Name = "B5";
            var B6 = BUTTERWORTHFILTER_2POLE(OPEN, 18);
            B6.Name = "B6";
            var B7 = BUTTERWORTHFILTER_2POLE(OPEN, 21);
            B7.Name = "B7";
            var B8 = BUTTERWORTHFILTER_2POLE(OPEN, 24);
            B8.Name = "B8";
            var B9 = BUTTERWORTHFILTER_2POLE(OPEN, 27);
            B9.Name = "B9";
            var B10 = BUTTERWORTHFILTER_2POLE(OPEN, 30);
            B10.Name = "B10";
            var B11 = BUTTERWORTHFILTER_2POLE(OPEN, 33);
            B11.Name = "B11";
            var B12 = BUTTERWORTHFILTER_2POLE(OPEN, 36);
            B12.Name = "B12";
            var B13 = BUTTERWORTHFILTER_2POLE(OPEN, 39);
            B13.Name = "B13";
            var B14 = BUTTERWORTHFILTER_2POLE(OPEN, 42);
            B14.Name = "B14";
            var B15 = BUTTERWORTHFILTER_2POLE(OPEN, 45);
            B15.Name = "B15";
            var B16 = BUTTERWORTHFILTER_2POLE(OPEN, 48);
            B16.Name = "B16";
            var B17 = BUTTERWORTHFILTER_2POLE(OPEN, 51);
            B17.Name = "B17";
            var B18 = BUTTERWORTHFILTER_2POLE(OPEN, 54);
            B18.Name = "B18";
            var B19 = BUTTERWORTHFILTER_2POLE(OPEN, 57);
            B19.Name = "B19";
            var B20 = BUTTERWORTHFILTER_2POLE(OPEN, 60);
            B20.Name = "B20";

            // CLOSE smoothed at the same twenty lengths, so BCk and Bk differ only in their input.
            var BC1 = BUTTERWORTHFILTER_2POLE(CLOSE, 3);
            BC1.Name = "BC1";
            var BC2 = BUTTERWORTHFILTER_2POLE(CLOSE, 6);
            BC2.Name = "BC2";
            var BC3 = BUTTERWORTHFILTER_2POLE(CLOSE, 9);
            BC3.Name = "BC3";
            var BC4 = BUTTERWORTHFILTER_2POLE(CLOSE, 12);
            BC4.Name = "BC4";
            var BC5 = BUTTERWORTHFILTER_2POLE(CLOSE, 15);
            BC5.Name = "BC5";
            var BC6 = BUTTERWORTHFILTER_2POLE(CLOSE, 18);
            BC6.Name = "BC6";
            var BC7 = BUTTERWORTHFILTER_2POLE(CLOSE, 21);
            BC7.Name = "BC7";
            var BC8 = BUTTERWORTHFILTER_2POLE(CLOSE, 24);
            BC8.Name = "BC8";
            var BC9 = BUTTERWORTHFILTER_2POLE(CLOSE, 27);
            BC9.Name = "BC9";
            var BC10 = BUTTERWORTHFILTER_2POLE(CLOSE, 30);
            BC10.Name = "BC10";
            var BC11 = BUTTERWORTHFILTER_2POLE(CLOSE, 33);
            BC11.Name = "BC11";
            var BC12 = BUTTERWORTHFILTER_2POLE(CLOSE, 36);
            BC12.Name = "BC12";
            var BC13 = BUTTERWORTHFILTER_2POLE(CLOSE, 39);
            BC13.Name = "BC13";
            var BC14 = BUTTERWORTHFILTER_2POLE(CLOSE, 42);
            BC14.Name = "BC14";
            var BC15 = BUTTERWORTHFILTER_2POLE(CLOSE, 45);
            BC15.Name = "BC15";
            var BC16 = BUTTERWORTHFILTER_2POLE(CLOSE, 48);
            BC16.Name = "BC16";
            var BC17 = BUTTERWORTHFILTER_2POLE(CLOSE, 51);
            BC17.Name = "BC17";
            var BC18 = BUTTERWORTHFILTER_2POLE(CLOSE, 54);
            BC18.Name = "BC18";
            var BC19 = BUTTERWORTHFILTER_2POLE(CLOSE, 57);
            BC19.Name = "BC19";
            var BC20 = BUTTERWORTHFILTER_2POLE(CLOSE, 60);
            BC20.Name = "BC20";

            // Each flag is 1 when the smoothed close is at or above the smoothed open of the same
            // length, so a tie counts as 1.
            var A1 = IF(BC1 >= B1, 1, 0);
            A1.Name = "A1";
            var A2 = IF(BC2 >= B2, 1, 0);
            A2.Name = "A2";
            var A3 = IF(BC3 >= B3, 1, 0);
            A3.Name = "A3";
            var A4 = IF(BC4 >= B4, 1, 0);
            A4.Name = "A4";
            var A5 = IF(BC5 >= B5, 1, 0);
            A5.Name = "A5";
            var A6 = IF(BC6 >= B6, 1, 0);
            A6.Name = "A6";
            var A7 = IF(BC7 >= B7, 1, 0);
            A7.Name = "A7";
            var A8 = IF(BC8 >= B8, 1, 0);
            A8.Name = "A8";
            var A9 = IF(BC9 >= B9, 1, 0);
            A9.Name = "A9";
            var A10 = IF(BC10 >= B10, 1, 0);
            A10.Name = "A10";
            var A11 = IF(BC11 >= B11, 1, 0);
            A11.Name = "A11";
            var A12 = IF(BC12 >= B12, 1, 0);
            A12.Name = "A12";
            var A13 = IF(BC13 >= B13, 1, 0);
            A13.Name = "A13";
            var A14 = IF(BC14 >= B14, 1, 0);
            A14.Name = "A14";
            var A15 = IF(BC15 >= B15, 1, 0);
            A15.Name = "A15";
            var A16 = IF(BC16 >= B16, 1, 0);
            A16.Name = "A16";
            var A17 = IF(BC17 >= B17, 1, 0);
            A17.Name = "A17";
            var A18 = IF(BC18 >= B18, 1, 0);
            A18.Name = "A18";
            var A19 = IF(BC19 >= B19, 1, 0);
            A19.Name = "A19";
            var A20 = IF(BC20 >= B20, 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty lengths have the smoothed close at or above the
            // smoothed open, from 0 to 20. For example, 14 on this bar after 16 on the last is a
            // falling count, which DALDARA 1 sends to AA1 or AA2 and not to AA3 or AA4.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn are exact complements, and a close equal to the previous close
            // counts as up. Every colour rule pairs with one of them, which picks between a
            // white-brush and a filled version of the same colour.
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // DALDARA 1 compares Total with the previous bar. DALDARA n from 2 to 21 reads A(n-1), i.e.
            // length 3*(n-1). For example, DALDARA 2 uses the 3-bar pair and DALDARA 21 uses the 60-bar
            // pair. Any other DALDARA value, including a non-integer, falls through to NaN.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Up-close bars get a white brush with a dark red outline; AA2 is the filled version
            // for down closes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This must mirror AA1 branch for branch, with CloseDn in place of Closeup. For DALDARA 1
            // to 21, exactly one of AA1 to AA4 takes each bar, so changing one chain without the
            // others leaves bars uncoloured or double-coloured.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            // Down-close counterpart of AA1, filled dark red.
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This is the up counterpart of AA1: Total not falling for DALDARA 1, or An == 1 for the
            // rest.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            // Blue outline on a white brush for up closes that pass the An == 1 (or rising Total)
            // test; AA4 is the filled blue version.
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Under DALDARA 22, the close is classed against the last two DD values: below both is
            // red, at or above the higher is blue, and between them (or on PLmn) is gold. A close
            // exactly on PLmn, below PLmx, is gold.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three-way split as DALDARA 22, but against MnTK/MxTK. A close
            // exactly on MnTK, below MxTK, is gold.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text of all sixteen colour series so that they show only as bar
            // colouring.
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

            // Only these series are returned. The Butterworth pairs, the A flags, Total and the
            // Tenkan/Kijun min and max are used only in the calculations and are not part of the
            // output.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Mid, High1, Low1, High2, Low2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillRGN1, FillRGN2, FillRGN3, FillRGN4, FillRGN5, FillRGN6, DD, DD1, WD, FillRGN7, FillRGN8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// The display name returned here differs from the class name; the description is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}

/*
 * Overlays several studies on the price chart and uses them to colour the price bars. Bands are
 * drawn around a lagged typical-price average, Ichimoku lines are drawn with shaded clouds, and
 * short and long lagged averages are shaded where they cross. Twenty smoothed bar-strength flags
 * feed the bar-colouring rules. Run builds every series in one pass from the base-class price
 * members, reading the public fields that share names with the constructor's parameters. It names
 * and styles each series and returns the drawable ones in a single package. DALDARA decides which
 * of the sixteen bar-colour series can hold values; the rest stay NaN on every bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Morris_Daily_Pressure_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Registers the seven inputs, all as floats. Because of that, the selector DALDARA is
        /// compared with == in Run, and a fractional value matches none of its branches.
        /// </summary>
        public DALDARA_HK_OB20_Morris_Daily_Pressure_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Float);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Float);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Float);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Float);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Float);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Float);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Float);


        }

        /// <summary>
        /// Number of bars both for the band midline average and for the standard deviation that
        /// sets the band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner bands HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Deviation multiplier for the outer bands HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the highest-high and lowest-low midpoint that forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It is also the shift applied to both Senkou lines and to Chikou, and
        /// doubled it is the Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Switch for Chikou: 0 leaves it NaN, and any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule used by AA1 to AA16. Values 1 to 21 feed AA1 to AA4, 22
        /// feeds AA5 to AA10, and 23 feeds AA11 to AA16.
        /// </summary>
        public double DALDARA;
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Kept on the base class at the start of Run. Every series below is built from the
            // base-class price members such as H, L, C and CLOSE, not read from DP directly.
            DataProvider = DP;

            #region Bollinger Bands
            //'--------------------------------------------------------
            //'Bollinger Bands  - 1 & 2
            //'--------------------------------------------------------
            var mid = REF(MA((H + L + C) / 3, BBN), 1);
            // MID averages typical price over BBN bars and is then shifted back one bar. With BBN
            // 60, each bar shows the average of the 60 bars ending at the previous bar.
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");

            // The width comes from the population standard deviation of CLOSE, not of typical
            // price, and that deviation is not shifted like MID. Example: MID 100, deviation 2, P1
            // 1 gives HL 102 and LL 98, and with P2 2 the outer bands are 104 and 96.
            var hl = mid + (P1 * STDP(CLOSE, BBN));
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");

            var ll =mid - (P1 * STDP(CLOSE, BBN));
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");

            var hl2 = mid + (P2 * STDP(CLOSE, BBN));
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");

            var ll2 =mid - (P2 * STDP(CLOSE, BBN));
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);
            #endregion



            #region Ichimoku
            //--------------------------------------------------------
            //Ichimoku - Tenkan & Kijun & Chikou
            //--------------------------------------------------------
            var tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // 9-bar high of 110 and low of 90 gives 100.
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            var kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");

            // CHIKOU_PLT is 0 by default
            var chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            // The condition is a plain scalar test, so the whole series is either NaN or the
            // shifted close. A negative REF offset looks forward, so each bar shows the close from
            // KIJUNPERIOD bars later.
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");

            // Combined and individual kumo
            var mnTK = MIN(tenkan, kijun);
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // the fills below and the DALDARA 23 tests.
            mnTK.Name = "MnTK";
            var mxTK = MAX(tenkan, kijun);
            mxTK.Name = "MxTK";
            var blTK = tenkan >= kijun;
            blTK.Name = "BLTK";
            var brTK = tenkan < kijun;
            brTK.Name = "BRTK";

            // Senkou A averages Tenkan and Kijun and is shifted by KIJUNPERIOD. With 26, a bar
            // shows the average computed 26 bars earlier.
            var SenkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Senkou B is a high-low midpoint over twice KIJUNPERIOD, 52 bars by default, with the
            // same shift as Senkou A.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the lower and upper cloud edges. They are compared with the
            // Tenkan/Kijun pair in the first two fills.
            var mnSAB = MIN(SenkouA, SenkouB);
            mnSAB.Name = "MnSAB";
            var mxSAB = MAX(SenkouA, SenkouB);
            mxSAB.Name = "MxSAB";
            var blSAB = SenkouA >= SenkouB;
            blSAB.Name = "BLSAB";
            var brSAB = SenkouA < SenkouB;
            brSAB.Name = "BRSAB";

            // Shades only where the whole Tenkan/Kijun pair lies above the cloud. Tenkan 105,
            // Kijun 103 and a cloud of 95 to 100 give 103 > 100, so the band from 103 down to 100
            // is filled.
            var y = FILLRGN(mnTK > mxSAB, mnTK, mxSAB);
            y.SetAttrs("Brush#307FFF00");
            // Mirrors the fill above for a pair lying wholly below the cloud. Bars where the pair
            // overlaps the cloud get neither fill.
            var z = FILLRGN(mxTK < mnSAB, mxTK, mnSAB);
            z.SetAttrs("Brush#30F4A460");
            // Shades the cloud itself in one brush while Senkou A is above Senkou B. Equal lines
            // satisfy neither this test nor the next one, so nothing is shaded there.
            var aa = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            aa.SetAttrs("Brush#300000FF");
            // The arguments stay in the order SenkouA, SenkouB, as in the fill above. Only the condition flips
            // which side is shaded.
            var ab = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            ab.SetAttrs("Brush#30FF0000");
            // Shades between Tenkan and Kijun in one of two brushes depending on which is higher.
            // Equal values match neither test.
            var ac = FILLRGN(tenkan > kijun, tenkan, kijun);
            ac.SetAttrs("Brush#3500FFFF");
            var ad = FILLRGN(kijun > tenkan, tenkan, kijun);
            ad.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            #endregion


            #region Morris Daily Pressure 3
            //--------------------------------------------------------
            //Morris_Daily_Pressure_3
            //--------------------------------------------------------
            var dd = REF(MA((H + L + C) / 3, 3), 1);
            // DD is a 3-bar typical-price average shifted back one bar, so it uses bars up to the
            // previous one.
            dd.Name = "DD";
            dd.SetAttrs("Width2,ColorDarkGreen");

            // DD1 is DD one bar further back. DD against DD1 therefore shows whether the short
            // average rose or fell on the last step.
            var dd1 = REF(dd, 1);
            dd1.Name = "DD1";
            dd1.SetAttrs("Width2,ColorDarkGreen");

            // WD uses the same shifted typical price over 15 bars. It is drawn only and enters no
            // condition below.
            var wd = REF(MA((H + L + C) / 3, 15), 1);
            wd.Name = "WD";
            wd.SetAttrs("Width3,ColorRed");


            // PLmx and PLmn bracket DD and DD1. They are the thresholds for the DALDARA 22 rules.
            var plmx = MAX(dd, dd1);
            plmx.Name = "PLmx";
            var plmn = MIN(dd, dd1);
            plmn.Name = "PLmn";

            SETTEXTVISIBLE(dd, false);
            SETTEXTVISIBLE(dd1, false);
            SETTEXTVISIBLE(wd, false);

            // The two fills split by the direction of DD against DD1. Equal values shade nothing.
            var aj = FILLRGN(dd > dd1, dd, dd1);
            aj.SetAttrs("Brush#5000FF00");
            var ak = FILLRGN(dd < dd1, dd, dd1);
            ak.SetAttrs("Brush#80008000");
            #endregion


            #region OB20
            //--------------------------------------------------------
            //OB20 
            //--------------------------------------------------------

            var obr = IF(H > L, (H - O + (C - L)) / ((2*H) - (2*L)), 0.5);
            // OBR is (H - O + C - L) / (2(H - L)). For H 110, L 100, O 102, C 108 this is (8 + 8)
            // / 20 = 0.8. The H > L test supplies 0.5 where the bar range is zero. Each A flag is
            // 1 when the EMA of OBR is at least 0.5 (50 after scaling). The periods step by 3 from
            // 3 to 60.
            var a1 = IF(EMA(obr, 3) * 100 >= 50, 1.0, 0.0);
            a1.Name = "A1";

            var a2 = IF(EMA(obr, 6) * 100 >= 50, 1.0, 0.0);
            a2.Name = "A2";

            var a3 = IF(EMA(obr, 9) * 100 >= 50, 1.0, 0.0);
            a3.Name = "A3";

            var a4 = IF(EMA(obr, 12) * 100 >= 50, 1.0, 0.0);
            a4.Name = "A4";

            var a5 = IF(EMA(obr, 15) * 100 >= 50, 1.0, 0.0);
            a5.Name = "A5";

            var a6 = IF(EMA(obr, 18) * 100 >= 50, 1.0, 0.0);
            a6.Name = "A6";

            var a7 = IF(EMA(obr, 21) * 100 >= 50, 1.0, 0.0);
            a7.Name = "A7";

            var a8 = IF(EMA(obr, 24) * 100 >= 50, 1.0, 0.0);
            a8.Name = "A8";

            var a9 = IF(EMA(obr, 27) * 100 >= 50, 1.0, 0.0);
            a9.Name = "A9";

            var a10 = IF(EMA(obr, 30) * 100 >= 50, 1.0, 0.0);
            a10.Name = "A10";

            var a11 = IF(EMA(obr, 33) * 100 >= 50, 1.0, 0.0);
            a11.Name = "A11";

            var a12 = IF(EMA(obr, 36) * 100 >= 50, 1.0, 0.0);
            a12.Name = "A12";

            var a13 = IF(EMA(obr, 39) * 100 >= 50, 1.0, 0.0);
            a13.Name = "A13";

            var a14 = IF(EMA(obr, 42) * 100 >= 50, 1.0, 0.0);
            a14.Name = "A14";

            var a15 = IF(EMA(obr, 45) * 100 >= 50, 1.0, 0.0);
            a15.Name = "A15";

            var a16 = IF(EMA(obr, 48) * 100 >= 50, 1.0, 0.0);
            a16.Name = "A16";

            var a17 = IF(EMA(obr, 51) * 100 >= 50, 1.0, 0.0);
            a17.Name = "A17";

            var a18 = IF(EMA(obr, 54) * 100 >= 50, 1.0, 0.0);
            a18.Name = "A18";

            var a19 = IF(EMA(obr, 57) * 100 >= 50, 1.0, 0.0);
            a19.Name = "A19";

            var a20 = IF(EMA(obr, 60) * 100 >= 50, 1.0, 0.0);
            a20.Name = "A20";

            // Total counts how many of the twenty flags are 1, so it ranges from 0 to 20. Twelve
            // flags at 1 give 12.
            var total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");

            var totalA = MA(total, 5);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");

            // An unchanged close counts as up. CloseDn below is strictly lower, so the two tests
            // never both hold.
            var closeup = CLOSE >= REF(CLOSE, 1);
            closeup.Name = "Closeup";

            var closeDn = CLOSE < REF(CLOSE, 1);
            closeDn.Name = "CloseDn";

            // DALDARA picks the colouring rule. 1 compares Total with the previous bar's Total. 2 to
            // 21 test one reading, A(DALDARA-1), so 2 reads A1 and 21 reads A20. 22 and 23 are handled
            // by AA5 to AA16. Any other value, including 0 or a fraction, matches no branch here
            // and yields NaN, so no bar is drawn.
            var aa1 = IF(   ( DALDARA == 1 ) & ( total < REF(total, 1) ) & ( closeup ), STOCK,IF(  ( DALDARA == 2 ) & ( a1 == 0 ) & ( closeup ),  STOCK,    IF(  ( DALDARA == 3 ) & ( a2 == 0 ) & ( closeup ), STOCK,    IF(  ( DALDARA == 4 ) & ( a3 == 0 ) & ( closeup ), STOCK,    IF(  ( DALDARA == 5 ) & ( a4 == 0 ) & ( closeup ), STOCK,    IF(  ( DALDARA == 6 ) & ( a5 == 0 ) & ( closeup ), STOCK,    IF(  ( DALDARA == 7 ) & ( a6 == 0 ) & ( closeup ),STOCK,    IF(  ( DALDARA == 8 ) & ( a7 == 0 ) & ( closeup ), STOCK,    IF(  ( DALDARA == 9 ) & ( a8 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 10 ) & ( a9 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 11 ) & ( a10 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 12 ) & ( a11 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 13 ) & ( a12 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 14 ) & ( a13 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 15 ) & ( a14 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 16 ) & ( a15 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 17 ) & ( a16 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 18 ) & ( a17 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 19 ) & ( a18 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 20 ) & ( a19 == 0 ) & ( closeup ), STOCK, IF(  ( DALDARA == 21 ) & ( a20 == 0 ) & ( closeup ), STOCK, double.NaN )))))))))))))))))))));
            // STOCK in the true branch hands the bar to this series, and NaN leaves it out.
            // Example: with DALDARA 5, a bar with A4 at 0 and a close at or above the previous
            // close is drawn by AA1.
            aa1.Name = "AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // This mirrors AA1 with the same DALDARA mapping, only for down closes. The four AA1 to
            // AA4 tests must keep the same branch order and conditions so the colours stay
            // mutually exclusive.
            var aa2 = IF(   (DALDARA == 1) & (total < REF(total, 1)) & (closeDn), STOCK, IF(   (DALDARA == 2) & (a1 == 0) & (closeDn),  STOCK,     IF(   (DALDARA == 3) & (a2 == 0) & (closeDn), STOCK,     IF(   (DALDARA == 4) & (a3 == 0) & (closeDn), STOCK,     IF(   (DALDARA == 5) & (a4 == 0) & (closeDn), STOCK,     IF(   (DALDARA == 6) & (a5 == 0) & (closeDn), STOCK,     IF(   (DALDARA == 7) & (a6 == 0) & (closeDn), STOCK,     IF(   (DALDARA == 8) & (a7 == 0) & (closeDn), STOCK,     IF(   (DALDARA == 9) & (a8 == 0) & (closeDn), STOCK, IF(   (DALDARA == 10) & (a9 == 0) & (closeDn), STOCK, IF(   (DALDARA == 11) & (a10 == 0) & (closeDn), STOCK, IF(   (DALDARA == 12) & (a11 == 0) & (closeDn), STOCK, IF(   (DALDARA == 13) & (a12 == 0) & (closeDn), STOCK, IF(   (DALDARA == 14) & (a13 == 0) & (closeDn), STOCK, IF(   (DALDARA == 15) & (a14 == 0) & (closeDn), STOCK, IF(   (DALDARA == 16) & (a15 == 0) & (closeDn), STOCK, IF(   (DALDARA == 17) & (a16 == 0) & (closeDn), STOCK, IF(   (DALDARA == 18) & (a17 == 0) & (closeDn), STOCK, IF(   (DALDARA == 19) & (a18 == 0) & (closeDn), STOCK, IF(   (DALDARA == 20) & (a19 == 0) & (closeDn), STOCK, IF(   (DALDARA == 21) & (a20 == 0) & (closeDn), STOCK, double.NaN )))))))))))))))))))));
            aa2.Name = "AA2";
            // With DALDARA 1, a Total that falls from 12 to 10 on a lower close is drawn here.
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // This is the opposite test: the chosen flag is 1, or for DALDARA 1 Total did not
            // fall. Total 11 after 11 uses >= and so lands in AA3 or AA4, not AA1 or AA2.
            var aa3 = IF(   (DALDARA == 1) & (total >= REF(total, 1)) & (closeup), STOCK, IF(   (DALDARA == 2) & (a1 == 1) & (closeup),  STOCK,     IF(   (DALDARA == 3) & (a2 == 1) & (closeup), STOCK,     IF(   (DALDARA == 4) & (a3 == 1) & (closeup), STOCK,     IF(   (DALDARA == 5) & (a4 == 1) & (closeup), STOCK,     IF(   (DALDARA == 6) & (a5 == 1) & (closeup), STOCK,     IF(   (DALDARA == 7) & (a6 == 1) & (closeup), STOCK,     IF(   (DALDARA == 8) & (a7 == 1) & (closeup), STOCK,     IF(   (DALDARA == 9) & (a8 == 1) & (closeup), STOCK, IF(   (DALDARA == 10) & (a9 == 1) & (closeup), STOCK, IF(   (DALDARA == 11) & (a10 == 1) & (closeup), STOCK, IF(   (DALDARA == 12) & (a11 == 1) & (closeup), STOCK, IF(   (DALDARA == 13) & (a12 == 1) & (closeup), STOCK, IF(   (DALDARA == 14) & (a13 == 1) & (closeup), STOCK, IF(   (DALDARA == 15) & (a14 == 1) & (closeup), STOCK, IF(   (DALDARA == 16) & (a15 == 1) & (closeup), STOCK, IF(   (DALDARA == 17) & (a16 == 1) & (closeup), STOCK, IF(   (DALDARA == 18) & (a17 == 1) & (closeup), STOCK, IF(   (DALDARA == 19) & (a18 == 1) & (closeup), STOCK, IF(   (DALDARA == 20) & (a19 == 1) & (closeup), STOCK, IF(   (DALDARA == 21) & (a20 == 1) & (closeup), STOCK, double.NaN )))))))))))))))))))));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Down-close counterpart of AA3. Together the four series give each bar at most one
            // colour for DALDARA 1 to 21.
            var aa4 = IF(   (DALDARA == 1) & (total >= REF(total, 1)) & (closeDn), STOCK, IF(   (DALDARA == 2) & (a1 == 1) & (closeDn),  STOCK,     IF(   (DALDARA == 3) & (a2 == 1) & (closeDn), STOCK,     IF(   (DALDARA == 4) & (a3 == 1) & (closeDn), STOCK,     IF(   (DALDARA == 5) & (a4 == 1) & (closeDn), STOCK,     IF(   (DALDARA == 6) & (a5 == 1) & (closeDn), STOCK,     IF(   (DALDARA == 7) & (a6 == 1) & (closeDn), STOCK,     IF(   (DALDARA == 8) & (a7 == 1) & (closeDn), STOCK,     IF(   (DALDARA == 9) & (a8 == 1) & (closeDn), STOCK, IF(   (DALDARA == 10) & (a9 == 1) & (closeDn), STOCK, IF(   (DALDARA == 11) & (a10 == 1) & (closeDn), STOCK, IF(   (DALDARA == 12) & (a11 == 1) & (closeDn), STOCK, IF(   (DALDARA == 13) & (a12 == 1) & (closeDn), STOCK, IF(   (DALDARA == 14) & (a13 == 1) & (closeDn), STOCK, IF(   (DALDARA == 15) & (a14 == 1) & (closeDn), STOCK, IF(   (DALDARA == 16) & (a15 == 1) & (closeDn), STOCK, IF(   (DALDARA == 17) & (a16 == 1) & (closeDn), STOCK, IF(   (DALDARA == 18) & (a17 == 1) & (closeDn), STOCK, IF(   (DALDARA == 19) & (a18 == 1) & (closeDn), STOCK, IF(   (DALDARA == 20) & (a19 == 1) & (closeDn), STOCK, IF(   (DALDARA == 21) & (a20 == 1) & (closeDn), STOCK, double.NaN )))))))))))))))))))));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 places the close against PLmn and PLmx. With DD 101 and DD1 99, a close
            // of 98 goes to AA5 or AA6, 100 to AA9 or AA10, and 101 or above to AA7 or AA8. A
            // close of exactly 99 meets none of the tests.
            var aa5 = IF((DALDARA == 22) & (CLOSE < plmn) & (closeup), STOCK, double.NaN);
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var aa6 = IF((DALDARA == 22) & (CLOSE < plmn) & (closeDn), STOCK, double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // When DD equals DD1, PLmn equals PLmx. A close equal to them then passes only this >=
            // test and is drawn by AA7 or AA8.
            var aa7 = IF((DALDARA == 22) & (CLOSE >= plmx) & (closeup), STOCK, double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var aa8 = IF((DALDARA == 22) & (CLOSE >= plmx) & (closeDn), STOCK, double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Strict comparisons on both sides mean a close sitting exactly on PLmn gets no colour
            // from these six series.
            var aa9 = IF((DALDARA == 22) & (CLOSE > plmn) & (CLOSE < plmx) & (closeup), STOCK, double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var aa10 = IF((DALDARA == 22) & (CLOSE > plmn) & (CLOSE < plmx) & (closeDn), STOCK, double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 repeats the DALDARA 22 scheme with MnTK and MxTK in place of PLmn and
            // PLmx, keeping the same red, blue and gold brushes and the same boundary handling.
            var aa11 = IF((DALDARA == 23) & (CLOSE < mnTK) & (closeup), STOCK, double.NaN);
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var aa12 = IF((DALDARA == 23) & (CLOSE < mnTK) & (closeDn), STOCK, double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close equal to MxTK counts here. When Tenkan equals Kijun, this is the only one of
            // the DALDARA 23 tests a close at that level can pass.
            var aa13 = IF((DALDARA == 23) & (CLOSE >= mxTK) & (closeup), STOCK, double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var aa14 = IF((DALDARA == 23) & (CLOSE >= mxTK) & (closeDn), STOCK, double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var aa15 = IF((DALDARA == 23) & (CLOSE > mnTK) & (CLOSE < mxTK) & (closeup), STOCK, double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var aa16 = IF((DALDARA == 23) & (CLOSE > mnTK) & (CLOSE < mxTK) & (closeDn), STOCK, double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);


            
        #endregion

        // Only these series go into the package. Helper series such as MnTK, the A flags and Total
        // feed the conditions but are not returned.
        return new FormulaPackage(new FormulaData[] { mid, hl, ll, hl2, ll2, tenkan, kijun, chikou, SenkouA, SenkouB, y, z, aa, ab, ac, ad, dd, dd1, wd, aj, ak, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16 }, "");
 }

        /// <summary>
        /// Returns a fixed display name that does not depend on the parameters.
        /// </summary>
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

    }
    }

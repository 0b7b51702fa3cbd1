/*
 * Builds a chart overlay from bar prices in one pass of Run. It draws eight bands around a
 * twice-smoothed typical-price average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with
 * shaded regions between them, and two short typical-price averages with a fill between them. It
 * also recolours price bars. Twenty CMO-style oscillators over windows of 5 to 100 bars are
 * reduced to 0/1 flags that feed colouring rules 1 to 21, while rules 22 and 23 compare the close
 * with the DD/DD1 range or the Tenkan/Kijun range. The constructor registers seven parameters and
 * Run reads the public fields of the same names, with DALDARA choosing the rule. Only the series
 * placed in the returned FormulaPackage are drawn; every other series exists to feed them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CMO_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Inputs read by Run. DALDARA picks the bar-colouring rule: 1 compares Total with its
        /// previous value, 2 to 21 use flag A(DALDARA−1), 22 uses the DD/DD1 range and 23 the
        /// Tenkan/Kijun range; any other value leaves every AA series NaN. Because these are plain
        /// doubles, each DALDARA or CHIKOU_PLT test gives the same answer on every bar, so it
        /// switches a whole series on or off.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers the seven user parameters by name, each with three numeric strings; the
        /// DALDARA values span 0 to 23, which matches the highest rule number Run tests.
        /// </summary>
        public DALDARA_HK_OB20_CMO_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // BBN sets only the window of the first typical-price average, MID; the second
            // smoothing in _BASE stays fixed at 60 whatever BBN is.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            // The Kijun period also sets the Senkou shift and, doubled, the SenkouB window, so
            // with the value 26 SenkouB spans 52 bars.
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Only zero versus non-zero matters here: 0 blanks the Chikou line.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }
        /// <summary>
        /// Builds each series in a fixed order because later ones are arithmetic on earlier ones,
        /// for example Total needs A1 to A20, which need B1 to B20, which need inc and dec.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is used only here; everything below works through the inherited DataProvider.
            DataProvider = DP;

            // Typical price (H + L + C) / 3 averaged over BBN bars, then passed through REF with
            // 1.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // _BASE smooths MID again over 60 bars and is the centre of all eight bands.
            FormulaData _BASE = MA(MID, 60);
            _BASE.Name = "Base";
            // A is the 10-bar ATR times 1, and TR averages it over 60 bars, so band widths follow
            // a smoothed ATR rather than the current bar's.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // Bands sit at _BASE plus or minus TR times 1.618, 2.618, 4.25 and 6.85, mirrored
            // above and below. Example: _BASE 100 and TR 2 give UB1 103.236, UB2 105.236, UB3
            // 108.5, UB4 113.7, and LB1 96.764, LB2 94.764, LB3 91.5, LB4 86.3.
            FormulaData UB4 = _BASE + TR * 6.85;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = _BASE + TR * 4.25;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = _BASE + TR * 2.618;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = _BASE + TR * 1.618;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            FormulaData CEN = _BASE.Clone();
            CEN.Name = "Cen";
            CEN.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(CEN, false);
            FormulaData LB1 = _BASE - TR * 1.618;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = _BASE - TR * 2.618;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = _BASE - TR * 4.25;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = _BASE - TR * 6.85;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            //'Ichimoku
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan above is the midpoint of HHV of highs and LLV of lows over TENKANPERIOD;
            // Kijun below is the same midpoint over KIJUNPERIOD.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The test is on a parameter, not on bar data, so CHIKOU_PLT 0 makes the whole line
            // NaN; any other value uses REF on the close with the negated Kijun period, the
            // opposite sign from the Senkou shifts below.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; they bound
            // the range rule 23 tests and the fills at LB1borA and UB1borB.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint and SenkouB the high/low midpoint over 2 ×
            // KIJUNPERIOD bars, both passed through REF with +KIJUNPERIOD. Example: Tenkan 110 and
            // Kijun 100 give 105 before the shift.
            FormulaData SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper of the two Senkou lines, used only by the
            // range fills below.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // Shades when the whole Tenkan/Kijun range lies above the whole Senkou range; UB1borB
            // is the mirror case. When the ranges overlap or touch, neither fill applies. Example:
            // Tenkan 105, Kijun 102, SenkouA 101, SenkouB 99 give MnTK 102 above MxSAB 101, so
            // this one shades.
            FormulaData LB1borA = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            LB1borA.SetAttrs("Brush#307FFF00");
            FormulaData UB1borB = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            UB1borB.SetAttrs("Brush#30F4A460");
            // AboveCloud and BelowCloud use strict opposite tests, so a bar where SenkouA equals
            // SenkouB fills in neither; the same holds for Tenkan and Kijun at aboveBaseLine and
            // belowBaseLine.
            FormulaData AboveCloud = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            AboveCloud.SetAttrs("Brush#300000FF");
            FormulaData BelowCloud = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            BelowCloud.SetAttrs("Brush#30FF0000");
            FormulaData aboveBaseLine = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            aboveBaseLine.SetAttrs("Brush#3500FFFF");
            FormulaData belowBaseLine = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            belowBaseLine.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //'Daily Pivots
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD above averages the typical price over 3 bars through REF with 1, and DD1 is DD
            // through REF with 1 again, so both come from the same series at different offsets.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses a 15-bar window; it is drawn but no colouring rule reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and lower of DD and DD1; rule 22 colours bars against
            // this range. Example: DD 50.4 and DD1 50.1 give PLmx 50.4 and PLmn 50.1.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DailyCloud fills when DD is above DD1 and WeekCloud when it is below; equal values
            // fill neither.
            FormulaData DailyCloud = FILLRGN((DD > DD1), DD, DD1);
            DailyCloud.SetAttrs("Brush#5000FF00");
            FormulaData WeekCloud = FILLRGN((DD < DD1), DD, DD1);
            WeekCloud.SetAttrs("Brush#80008000");

            //'CMOdmo - Growth Indicator
            FormulaData inc = IF(C > REF(C, 1), (C - REF(C, 1)), 0);
            // inc above holds the rise in close from the previous bar and dec the fall; each is
            // zero-floored, so at most one is positive on a bar and both are 0 on an unchanged
            // close.
            inc.Name = "inc";
            FormulaData dec = IF(REF(C, 1) > C, (REF(C, 1) - C), 0);
            dec.Name = "dec";
            // Each Bk compares the total rises and falls over a window of 5k bars, from 5 for B1
            // to 100 for B20. Because both sums are non-negative, (sumInc − sumDec) / (sumInc +
            // sumDec) × 100 stays within −100 to 100. Example: rises totalling 3 and falls
            // totalling 1 over 5 bars give (3 − 1) / 4 × 100 = 50.
            FormulaData sumInc1 = SUM(inc, 5);
            sumInc1.Name = "sumInc1";
            FormulaData sumDec1 = SUM(dec, 5);
            sumDec1.Name = "sumDec1";
            // The zero test covers a window with no change in close, which would otherwise divide
            // 0 by 0; such a window scores 0.
            FormulaData B1 = IF((sumInc1 + sumDec1) == 0, 0, ((sumInc1 - sumDec1) / (sumInc1 + sumDec1) * 100));
            B1.Name = "B1";
            FormulaData sumInc2 = SUM(inc, 10);
            sumInc2.Name = "sumInc2";
            FormulaData sumDec2 = SUM(dec, 10);
            sumDec2.Name = "sumDec2";
            FormulaData B2 = IF((sumInc2 + sumDec2) == 0, 0, ((sumInc2 - sumDec2) / (sumInc2 + sumDec2) * 100));
            B2.Name = "B2";
            FormulaData sumInc3 = SUM(inc, 15);
            sumInc3.Name = "sumInc3";
            FormulaData sumDec3 = SUM(dec, 15);
            sumDec3.Name = "sumDec3";
            FormulaData B3 = IF((sumInc3 + sumDec3) == 0, 0, ((sumInc3 - sumDec3) / (sumInc3 + sumDec3) * 100));
            B3.Name = "B3";
            FormulaData sumInc4 = SUM(inc, 20);
            sumInc4.Name = "sumInc4";
            FormulaData sumDec4 = SUM(dec, 20);
            sumDec4.Name = "sumDec4";
            FormulaData B4 = IF((sumInc4 + sumDec4) == 0, 0, ((sumInc4 - sumDec4) / (sumInc4 + sumDec4) * 100));
            B4.Name = "B4";
            FormulaData sumInc5 = SUM(inc, 25);
            sumInc5.Name = "sumInc5";
            FormulaData sumDec5 = SUM(dec, 25);
            sumDec5.Name = "sumDec5";
            FormulaData B5 = IF((sumInc5 + sumDec5) == 0, 0, ((sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100));
            B5.Name = "B5";
            FormulaData sumInc6 = SUM(inc, 30);
            sumInc6.Name = "sumInc6";
            FormulaData sumDec6 = SUM(dec, 30);
            sumDec6.Name = "sumDec6";
            FormulaData B6 = IF((sumInc6 + sumDec6) == 0, 0, ((sumInc6 - sumDec6) / (sumInc6 + sumDec6) * 100));
            B6.Name = "B6";
            FormulaData sumInc7 = SUM(inc, 35);
            sumInc7.Name = "sumInc7";
            FormulaData sumDec7 = SUM(dec, 35);
            sumDec7.Name = "sumDec7";
            FormulaData B7 = IF((sumInc7 + sumDec7) == 0, 0, ((sumInc7 - sumDec7) / (sumInc7 + sumDec7) * 100));
            B7.Name = "B7";
            FormulaData sumInc8 = SUM(inc, 40);
            sumInc8.Name = "sumInc8";
            FormulaData sumDec8 = SUM(dec, 40);
            sumDec8.Name = "sumDec8";
            FormulaData B8 = IF((sumInc8 + sumDec8) == 0, 0, ((sumInc8 - sumDec8) / (sumInc8 + sumDec8) * 100));
            B8.Name = "B8";
            FormulaData sumInc9 = SUM(inc, 45);
            sumInc9.Name = "sumInc9";
            FormulaData sumDec9 = SUM(dec, 45);
            sumDec9.Name = "sumDec9";
            FormulaData B9 = IF((sumInc9 + sumDec9) == 0, 0, ((sumInc9 - sumDec9) / (sumInc9 + sumDec9) * 100));
            B9.Name = "B9";
            FormulaData sumInc10 = SUM(inc, 50);
            sumInc10.Name = "sumInc10";
            FormulaData sumDec10 = SUM(dec, 50);
            sumDec10.Name = "sumDec10";
            FormulaData B10 = IF((sumInc10 + sumDec10) == 0, 0, ((sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100));
            B10.Name = "B10";
            FormulaData sumInc11 = SUM(inc, 55);
            sumInc11.Name = "sumInc11";
            FormulaData sumDec11 = SUM(dec, 55);
            sumDec11.Name = "sumDec11";
            FormulaData B11 = IF((sumInc11 + sumDec11) == 0, 0, ((sumInc11 - sumDec11) / (sumInc11 + sumDec11) * 100));
            B11.Name = "B11";
            FormulaData sumInc12 = SUM(inc, 60);
            sumInc12.Name = "sumInc12";
            FormulaData sumDec12 = SUM(dec, 60);
            sumDec12.Name = "sumDec12";
            FormulaData B12 = IF((sumInc12 + sumDec12) == 0, 0, ((sumInc12 - sumDec12) / (sumInc12 + sumDec12) * 100));
            B12.Name = "B12";
            FormulaData sumInc13 = SUM(inc, 65);
            sumInc13.Name = "sumInc13";
            FormulaData sumDec13 = SUM(dec, 65);
            sumDec13.Name = "sumDec13";
            FormulaData B13 = IF((sumInc13 + sumDec13) == 0, 0, ((sumInc13 - sumDec13) / (sumInc13 + sumDec13) * 100));
            B13.Name = "B13";
            FormulaData sumInc14 = SUM(inc, 70);
            sumInc14.Name = "sumInc14";
            FormulaData sumDec14 = SUM(dec, 70);
            sumDec14.Name = "sumDec14";
            FormulaData B14 = IF((sumInc14 + sumDec14) == 0, 0, ((sumInc14 - sumDec14) / (sumInc14 + sumDec14) * 100));
            B14.Name = "B14";
            FormulaData sumInc15 = SUM(inc, 75);
            sumInc15.Name = "sumInc15";
            FormulaData sumDec15 = SUM(dec, 75);
            sumDec15.Name = "sumDec15";
            FormulaData B15 = IF((sumInc15 + sumDec15) == 0, 0, ((sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100));
            B15.Name = "B15";
            FormulaData sumInc16 = SUM(inc, 80);
            sumInc16.Name = "sumInc16";
            FormulaData sumDec16 = SUM(dec, 80);
            sumDec16.Name = "sumDec16";
            FormulaData B16 = IF((sumInc16 + sumDec16) == 0, 0, ((sumInc16 - sumDec16) / (sumInc16 + sumDec16) * 100));
            B16.Name = "B16";
            FormulaData sumInc17 = SUM(inc, 85);
            sumInc17.Name = "sumInc17";
            FormulaData sumDec17 = SUM(dec, 85);
            sumDec17.Name = "sumDec17";
            FormulaData B17 = IF((sumInc17 + sumDec17) == 0, 0, ((sumInc17 - sumDec17) / (sumInc17 + sumDec17) * 100));
            B17.Name = "B17";
            FormulaData sumInc18 = SUM(inc, 90);
            sumInc18.Name = "sumInc18";
            FormulaData sumDec18 = SUM(dec, 90);
            sumDec18.Name = "sumDec18";
            FormulaData B18 = IF((sumInc18 + sumDec18) == 0, 0, ((sumInc18 - sumDec18) / (sumInc18 + sumDec18) * 100));
            B18.Name = "B18";
            FormulaData sumInc19 = SUM(inc, 95);
            sumInc19.Name = "sumInc19";
            FormulaData sumDec19 = SUM(dec, 95);
            sumDec19.Name = "sumDec19";
            FormulaData B19 = IF((sumInc19 + sumDec19) == 0, 0, ((sumInc19 - sumDec19) / (sumInc19 + sumDec19) * 100));
            B19.Name = "B19";
            FormulaData sumInc20 = SUM(inc, 100);
            sumInc20.Name = "sumInc20";
            FormulaData sumDec20 = SUM(dec, 100);
            sumDec20.Name = "sumDec20";
            FormulaData B20 = IF((sumInc20 + sumDec20) == 0, 0, ((sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100));
            B20.Name = "B20";
            // Each Ak is 1 when Bk is at least 0, so a flat or zero-guarded window counts as 1; A1
            // follows the 5-bar window and A20 the 100-bar one.
            FormulaData A1 = IF(B1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(B11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 >= 0, 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty windows score at least 0, from 0 to 20. Example:
            // if the 5- to 60-bar windows score 0 or more and the rest score below 0, Total is 12.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn are exact complements, and an unchanged close counts as up; each
            // colouring rule below is split by them into an up-close and a down-close series.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            //' Change Bar Color when A1-B20
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
              IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
              IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
              IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
              IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
              IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA1 above passes STOCK through on up-close bars the selected rule marks weak: for
            // rule 1, Total below its previous value; for rule n from 2 to 21, flag A(n−1) equal
            // to 0, so DALDARA 2 follows the 5-bar window and DALDARA 21 the 100-bar one. Only the
            // branch whose DALDARA test matches can hold, and every other bar gets NaN.
            AA1.Name = "AA1";
            // Up-close series use a white brush with a coloured outline, down-close series a brush
            // of the outline colour; AA3 and AA4 repeat the AA1/AA2 pair in blue.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same chain as AA1 with CloseDn. AA3 and AA4 flip each test to Total at or above its
            // previous value or a flag of 1, so for DALDARA 1 to 21 the four conditions form
            // complementary pairs and a bar meets exactly one. Example: DALDARA 5, A4 of 0 and a
            // lower close put the bar in AA2.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
              IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
              IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
              IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
              IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
              IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Rule 1 here uses the complement of the test in AA1, so a Total equal to its previous
            // value lands on this side.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
              IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
              IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
              IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
              IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
              IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
              IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
              IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
              IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
              IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
              IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            //'Cloud Colors
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Rule 22 has three zones for each close direction: below PLmn in red, at or above
            // PLmx in blue, and between them in gold at AA9 and AA10. If DD equals DD1, PLmn
            // equals PLmx, the gold test cannot hold, and a close at that value is blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold. The same happens when PLmn equals PLmx and
            // the close is below that value is not the case, only when it equals PLmn.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three bands as DALDARA 22, but against the Tenkan/Kijun range MnTK
            // to MxTK. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Example: Tenkan 105, Kijun 100 and a close of 102 that is lower than the previous
            // close put the bar here in AA16, gold; a lower close of 105 would instead meet MxTK
            // and go to AA14, blue.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text is hidden for all sixteen bar series, as for the lines drawn above.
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

            // Only the series listed here are drawn. Every DALDARA-driven bar series is included
            // whatever DALDARA is set to, because the DALDARA tests inside each formula decide which of
            // them hold values.
            return new FormulaPackage(new[]
            {
                UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, LB1borA, UB1borB, AboveCloud, BelowCloud,
                aboveBaseLine, belowBaseLine, DD, DD1, WD,
                DailyCloud, WeekCloud,
                AA1, AA2, AA3, AA4, AA5, AA6,
            AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }
        /// <summary>
        /// Display name for the formula, separate from the class name; Description is left empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}

/*
 * Builds a price-chart overlay from one bar series: a shifted typical-price average with two pairs
 * of deviation bands, Tenkan, Kijun, Senkou and Chikou lines with shaded regions between them, a
 * short DD pair with its own fills, and bar colouring. Run computes every series from the data
 * provider it receives and returns them in one package. Twenty-two filters of the open-close
 * midpoint, taken three at a time, score each close as at or above, inside, or at or below a
 * group. The DALDARA parameter picks which group, or the DD pair, or Tenkan and Kijun, decides the
 * colour, and whether the close rose or fell decides between a white brush and a solid one.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Parameters are registered in the constructor and all computation happens in Run; LongName
    /// below gives the display name Clouds.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for the Mid average and for the STDP of closes that sets the band width;
        /// parameter default 60, allowed 10 to 100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner bands HL and LL, default 1 within 0.8 to 3.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2, default 2 within 1.8 to 4, so with defaults
        /// the outer bands sit twice as far from Mid as the inner ones.
        /// </summary>
        public double P2;
        /// <summary>
        /// Bar offset applied to every one of the 22 filters before they are compared with the
        /// close; 0 leaves them unshifted.
        /// </summary>
        public double DISPLACE;
        /// <summary>
        /// Window for the Tenkan high-low midpoint, default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: the Kijun window, the Senkou shift, half the SenkouB window and the
        /// Chikou offset, so changing it moves all of these together.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 makes Chikou all NaN, any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selector for the colouring rule; each AA series tests it for an exact match.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the eight parameters as name, default, lower limit and upper limit; each name
        /// pairs with one of the fields above.
        /// </summary>
        public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_IC_BB60_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
            base.AddParam("Displace", "3", "0", "100", "", FormulaParamType.DOUBLE);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
            // DALDARA 1 to 20 pick a filter group, 21 picks the DD pair and 22 picks Tenkan and Kijun.
            // The allowed value 0 matches no colouring rule, so AA1 to AA18 stay empty.
            base.AddParam("DALDARA", "1", "0", "22", "", FormulaParamType.DOUBLE);
        }

        /// <summary>
        /// Builds every series as a FormulaData expression, names and styles it, then returns 39 of
        /// them. Run changes nothing in this class besides the provider stored on the base, so each
        /// call recomputes everything from DP.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first because H, L, C, OPEN, CLOSE and STOCK below are read through the base
            // class from this provider.
            base.DataProvider = DP;

            // Mid is the BBN-bar moving average of typical price (high + low + close) / 3, offset
            // by one bar with REF. Example: H 12, L 9 and C 9 give a typical price of 10 for that
            // bar.
            FormulaData _Mid = REF(MA((H + L + C) / 3, BBN), 1);
            _Mid.Name = "MID";
            _Mid.SetAttrs("Width3,ColorBlue");

            // Inner upper band: Mid plus P1 times the STDP of closes over BBN bars. Example: Mid
            // 100, STDP 2 and P1 1 give HL 102 and LL 98; with P2 2 the outer pair is 104 and 96.
            FormulaData _HL = _Mid + P1 * STDP(CLOSE, BBN);
            _HL.Name = "HL";
            _HL.SetAttrs("Width2,ColorBlack");

            // Mirror of HL below Mid, so HL and LL stay symmetric about Mid for any P1.
            FormulaData _LL = _Mid - P1 * STDP(CLOSE, BBN);
            _LL.Name = "LL";
            _LL.SetAttrs("Width2,ColorBlack");

            FormulaData _HL2 = _Mid + P2 * STDP(CLOSE, BBN);
            _HL2.Name = "HL2";
            _HL2.SetAttrs("Width2,ColorBlack");

            FormulaData _LL2 = _Mid - P2 * STDP(CLOSE, BBN);
            _LL2.Name = "LL2";
            _LL2.SetAttrs("Width2,ColorBlack");

            // Turns text display off for the five band series; they are still included in the
            // returned package.
            SETTEXTVISIBLE(_Mid, false);
            SETTEXTVISIBLE(_HL, false);
            SETTEXTVISIBLE(_LL, false);
            SETTEXTVISIBLE(_HL2, false);
            SETTEXTVISIBLE(_LL2, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars,
            // not a moving average. Example: over the last 9 bars a top of 110 and a bottom of 100
            // give 105.
            FormulaData _Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            _Tenkan.Name = "Tenkan";
            _Tenkan.SetAttrs("ColorCyan");

            // Same midpoint over the longer KIJUNPERIOD window, 26 bars by default, so it moves
            // only when a new extreme enters or an old one leaves that longer window.
            FormulaData _Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            _Kijun.Name = "Kijun";
            _Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0 every value is NaN, so the series is returned but shows
            // nothing. Otherwise it is the close with a negative REF offset of KIJUNPERIOD, the
            // opposite direction to the positive offsets used for Mid and the Senkou lines.
            FormulaData _Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            _Chikou.Name = "Chikou";
            _Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK feed both the green and red cloud tests and the DALDARA 22 colouring, so
            // changing them affects both.
            FormulaData _MnTK = MIN(_Tenkan, _Kijun);
            _MnTK.Name = "MnTK";
            FormulaData _MxTK = MAX(_Tenkan, _Kijun);
            _MxTK.Name = "MxTK";
            // Complementary flags: on a bar where both lines are numbers exactly one of BLTK and
            // BRTK holds, with a tie counting toward BLTK. BLSAB and BRSAB split the Senkou lines
            // the same way.
            FormulaData _BLTK = (_Tenkan >= _Kijun);
            _BLTK.Name = "BLTK";
            FormulaData _BRTK = (_Tenkan < _Kijun);
            _BRTK.Name = "BRTK";

            // SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars.
            // Example: Tenkan 105 and Kijun 101 give 103, shifted by 26 bars with default
            // settings.
            FormulaData _SenkouA = REF((_Tenkan + _Kijun) / 2, KIJUNPERIOD);
            _SenkouA.Name = "SenkouA";
            _SenkouA.SetAttrs("colorBlue");

            // SenkouB is the high-low midpoint over twice KIJUNPERIOD, 52 bars by default, shifted
            // by the same KIJUNPERIOD as SenkouA so the two lines stay aligned.
            FormulaData _SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            _SenkouB.Name = "SenkouB";
            _SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB give the lower and upper Senkou line on each bar, so the green and
            // red fills need not know which line is on top.
            FormulaData _MnSAB = MIN(_SenkouA, _SenkouB);
            _MnSAB.Name = "MnSAB";
            FormulaData _MxSAB = MAX(_SenkouA, _SenkouB);
            _MxSAB.Name = "MxSAB";
            FormulaData _BLSAB = (_SenkouA >= _SenkouB);
            _BLSAB.Name = "BLSAB";
            FormulaData _BRSAB = (_SenkouA < _SenkouB);
            _BRSAB.Name = "BRSAB";

            // Green fills between the lower of Tenkan and Kijun and the upper Senkou line only
            // when the whole Tenkan-Kijun pair sits above both Senkou lines. Example: Tenkan 105,
            // Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB 100, so 100 to 103 is
            // filled; if Kijun fell to 99 no green fill appears.
            FormulaData _CloudGreen = FILLRGN(_MnTK > _MxSAB, _MnTK, _MxSAB);
            _CloudGreen.SetAttrs("Brush#307FFF00");
            // Red is the reverse: the upper of Tenkan and Kijun must be below the lower Senkou
            // line, and the fill spans between them. When the two pairs overlap neither green nor
            // red is drawn.
            FormulaData _CloudRed = FILLRGN(_MxTK < _MnSAB, _MxTK, _MnSAB);
            _CloudRed.SetAttrs("Brush#30F4A460");
            // The Senkou and Tenkan-Kijun fills use strict comparisons, so on a bar where the two
            // lines are equal neither the bull nor the bear fill of that pair applies. Both fills
            // of a pair pass the same two lines in the same order; only the condition differs.
            FormulaData _CloudSBull = FILLRGN(_SenkouA > _SenkouB, _SenkouA, _SenkouB);
            _CloudSBull.SetAttrs("Brush#300000FF");
            FormulaData _CloudSBear = FILLRGN(_SenkouB > _SenkouA, _SenkouA, _SenkouB);
            _CloudSBear.SetAttrs("Brush#30FF0000");
            FormulaData _CloudTBull = FILLRGN(_Tenkan > _Kijun, _Tenkan, _Kijun);
            _CloudTBull.SetAttrs("Brush#3500FFFF");
            FormulaData _CloudTBear = FILLRGN(_Kijun > _Tenkan, _Tenkan, _Kijun);
            _CloudTBear.SetAttrs("Brush#30FF00FF");

            // Text display off for the five line series; the fills above are returned without this
            // call.
            SETTEXTVISIBLE(_Tenkan, false);
            SETTEXTVISIBLE(_Kijun, false);
            SETTEXTVISIBLE(_Chikou, false);
            SETTEXTVISIBLE(_SenkouA, false);
            SETTEXTVISIBLE(_SenkouB, false);

            // DD is a 3-bar typical-price average offset by one bar, DD1 is DD offset one bar
            // further, and WD is the same recipe over 15 bars. Comparing DD with DD1 shows whether
            // the short average rose or fell from one bar to the next.
            FormulaData _DD = REF(MA((H + L + C) / 3, 3), 1);
            _DD.Name = "DD";
            _DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData _DD1 = REF(_DD, 1);
            _DD1.Name = "DD1";
            _DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData _WD = REF(MA((H + L + C) / 3, 15), 1);
            _WD.Name = "WD";
            _WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the DD pair for the DALDARA 21 colouring; the fills below use DD and
            // DD1 directly.
            FormulaData _PLmx = MAX(_DD, _DD1);
            _PLmx.Name = "PLmx";
            FormulaData _PLmn = MIN(_DD, _DD1);
            _PLmn.Name = "PLmn";

            // Text display off for DD, DD1 and WD; WD is returned but takes part in no fill or
            // colouring test.
            SETTEXTVISIBLE(_DD, false);
            SETTEXTVISIBLE(_DD1, false);
            SETTEXTVISIBLE(_WD, false);

            // PL_Down fills between DD and DD1 on bars where DD is above DD1, and PL_UP where DD
            // is below; a bar with DD equal to DD1 gets neither fill.
            FormulaData _PL_Down = FILLRGN(_DD > _DD1, _DD, _DD1);
            _PL_Down.SetAttrs("Brush#5000FF00");
            FormulaData _PL_UP = FILLRGN(_DD < _DD1, _DD, _DD1);
            _PL_UP.SetAttrs("Brush#80008000");

            // Butterworth 2-Pole Filter with different cycle periods (3 to 66, step 3)
            FormulaData _Butt1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3), DISPLACE);
            _Butt1.Name = "Butt1";

            // Every filter takes the open-close midpoint as input and differs only in period, and
            // all share one DISPLACE shift, so changing DISPLACE moves every group in step. With
            // the default of 3, each close is compared with filter values offset by three bars.
            FormulaData _Butt2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6), DISPLACE);
            _Butt2.Name = "Butt2";

            FormulaData _Butt3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9), DISPLACE);
            _Butt3.Name = "Butt3";

            FormulaData _Butt4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12), DISPLACE);
            _Butt4.Name = "Butt4";

            FormulaData _Butt5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15), DISPLACE);
            _Butt5.Name = "Butt5";

            FormulaData _Butt6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18), DISPLACE);
            _Butt6.Name = "Butt6";

            FormulaData _Butt7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21), DISPLACE);
            _Butt7.Name = "Butt7";

            FormulaData _Butt8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24), DISPLACE);
            _Butt8.Name = "Butt8";

            FormulaData _Butt9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27), DISPLACE);
            _Butt9.Name = "Butt9";

            FormulaData _Butt10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30), DISPLACE);
            _Butt10.Name = "Butt10";

            FormulaData _Butt11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33), DISPLACE);
            _Butt11.Name = "Butt11";

            FormulaData _Butt12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36), DISPLACE);
            _Butt12.Name = "Butt12";

            FormulaData _Butt13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39), DISPLACE);
            _Butt13.Name = "Butt13";

            FormulaData _Butt14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42), DISPLACE);
            _Butt14.Name = "Butt14";

            FormulaData _Butt15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45), DISPLACE);
            _Butt15.Name = "Butt15";

            FormulaData _Butt16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48), DISPLACE);
            _Butt16.Name = "Butt16";

            FormulaData _Butt17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51), DISPLACE);
            _Butt17.Name = "Butt17";

            FormulaData _Butt18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54), DISPLACE);
            _Butt18.Name = "Butt18";

            FormulaData _Butt19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57), DISPLACE);
            _Butt19.Name = "Butt19";

            // Butt20 uses period 60, and Butt21 and Butt22 reach 63 and 66. Butt22 is read only by
            // CP2t, so DALDARA 20 is the only selector that reaches the 66-period filter.
            FormulaData _Butt20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60), DISPLACE);
            _Butt20.Name = "Butt20";

            FormulaData _Butt21 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 63), DISPLACE);
            _Butt21.Name = "Butt21";

            FormulaData _Butt22 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 66), DISPLACE);
            _Butt22.Name = "Butt22";

            // CP2 calculations (1=close at or above all three filters, 3=at or below all three, 2=in between)
            FormulaData _CP2a = IF((CLOSE >= MAX(_Butt1, MAX(_Butt2, _Butt3))), 1,
                               IF((CLOSE <= MIN(_Butt1, MIN(_Butt2, _Butt3))), 3, 2));
            // Example for CP2a: with Butt1 10, Butt2 11 and Butt3 12, a close of 12.5 scores 1, a
            // close of 9 scores 3, and 11 or 11.5 score 2.
            _CP2a.Name = "CP2a";

            // Each CP2 series takes three neighbouring filters and slides along by one. CP2a uses
            // Butt1 to Butt3, CP2b uses Butt2 to Butt4, and so on up to CP2t with Butt20 to
            // Butt22, giving twenty groups that DALDARA 1 to 20 select in that order. The at-or-above
            // test runs first, so a close equal to all three filters scores 1, not 3.
            FormulaData _CP2b = IF((CLOSE >= MAX(_Butt2, MAX(_Butt3, _Butt4))), 1,
                               IF((CLOSE <= MIN(_Butt2, MIN(_Butt3, _Butt4))), 3, 2));
            _CP2b.Name = "CP2b";

            FormulaData _CP2c = IF((CLOSE >= MAX(_Butt3, MAX(_Butt4, _Butt5))), 1,
                               IF((CLOSE <= MIN(_Butt3, MIN(_Butt4, _Butt5))), 3, 2));
            _CP2c.Name = "CP2c";

            FormulaData _CP2d = IF((CLOSE >= MAX(_Butt4, MAX(_Butt5, _Butt6))), 1,
                               IF((CLOSE <= MIN(_Butt4, MIN(_Butt5, _Butt6))), 3, 2));
            _CP2d.Name = "CP2d";

            FormulaData _CP2e = IF((CLOSE >= MAX(_Butt5, MAX(_Butt6, _Butt7))), 1,
                               IF((CLOSE <= MIN(_Butt5, MIN(_Butt6, _Butt7))), 3, 2));
            _CP2e.Name = "CP2e";

            FormulaData _CP2f = IF((CLOSE >= MAX(_Butt6, MAX(_Butt7, _Butt8))), 1,
                               IF((CLOSE <= MIN(_Butt6, MIN(_Butt7, _Butt8))), 3, 2));
            _CP2f.Name = "CP2f";

            FormulaData _CP2g = IF((CLOSE >= MAX(_Butt7, MAX(_Butt8, _Butt9))), 1,
                               IF((CLOSE <= MIN(_Butt7, MIN(_Butt8, _Butt9))), 3, 2));
            _CP2g.Name = "CP2g";

            FormulaData _CP2h = IF((CLOSE >= MAX(_Butt8, MAX(_Butt9, _Butt10))), 1,
                               IF((CLOSE <= MIN(_Butt8, MIN(_Butt9, _Butt10))), 3, 2));
            _CP2h.Name = "CP2h";

            FormulaData _CP2i = IF((CLOSE >= MAX(_Butt9, MAX(_Butt10, _Butt11))), 1,
                               IF((CLOSE <= MIN(_Butt9, MIN(_Butt10, _Butt11))), 3, 2));
            _CP2i.Name = "CP2i";

            FormulaData _CP2j = IF((CLOSE >= MAX(_Butt10, MAX(_Butt11, _Butt12))), 1,
                               IF((CLOSE <= MIN(_Butt10, MIN(_Butt11, _Butt12))), 3, 2));
            _CP2j.Name = "CP2j";

            FormulaData _CP2k = IF((CLOSE >= MAX(_Butt11, MAX(_Butt12, _Butt13))), 1,
                               IF((CLOSE <= MIN(_Butt11, MIN(_Butt12, _Butt13))), 3, 2));
            _CP2k.Name = "CP2k";

            FormulaData _CP2l = IF((CLOSE >= MAX(_Butt12, MAX(_Butt13, _Butt14))), 1,
                               IF((CLOSE <= MIN(_Butt12, MIN(_Butt13, _Butt14))), 3, 2));
            _CP2l.Name = "CP2l";

            FormulaData _CP2m = IF((CLOSE >= MAX(_Butt13, MAX(_Butt14, _Butt15))), 1,
                               IF((CLOSE <= MIN(_Butt13, MIN(_Butt14, _Butt15))), 3, 2));
            _CP2m.Name = "CP2m";

            FormulaData _CP2n = IF((CLOSE >= MAX(_Butt14, MAX(_Butt15, _Butt16))), 1,
                               IF((CLOSE <= MIN(_Butt14, MIN(_Butt15, _Butt16))), 3, 2));
            _CP2n.Name = "CP2n";

            FormulaData _CP2o = IF((CLOSE >= MAX(_Butt15, MAX(_Butt16, _Butt17))), 1,
                               IF((CLOSE <= MIN(_Butt15, MIN(_Butt16, _Butt17))), 3, 2));
            _CP2o.Name = "CP2o";

            FormulaData _CP2p = IF((CLOSE >= MAX(_Butt16, MAX(_Butt17, _Butt18))), 1,
                               IF((CLOSE <= MIN(_Butt16, MIN(_Butt17, _Butt18))), 3, 2));
            _CP2p.Name = "CP2p";

            FormulaData _CP2q = IF((CLOSE >= MAX(_Butt17, MAX(_Butt18, _Butt19))), 1,
                               IF((CLOSE <= MIN(_Butt17, MIN(_Butt18, _Butt19))), 3, 2));
            _CP2q.Name = "CP2q";

            FormulaData _CP2r = IF((CLOSE >= MAX(_Butt18, MAX(_Butt19, _Butt20))), 1,
                               IF((CLOSE <= MIN(_Butt18, MIN(_Butt19, _Butt20))), 3, 2));
            _CP2r.Name = "CP2r";

            FormulaData _CP2s = IF((CLOSE >= MAX(_Butt19, MAX(_Butt20, _Butt21))), 1,
                               IF((CLOSE <= MIN(_Butt19, MIN(_Butt20, _Butt21))), 3, 2));
            _CP2s.Name = "CP2s";

            FormulaData _CP2t = IF((CLOSE >= MAX(_Butt20, MAX(_Butt21, _Butt22))), 1,
                               IF((CLOSE <= MIN(_Butt20, MIN(_Butt21, _Butt22))), 3, 2));
            // The twenty CP2 series map one to one onto DALDARA 1 to 20 inside each of AA1 to AA6,
            // so a new group would need a branch in all six and a DALDARA value not already taken
            // by 21 or 22.
            _CP2t.Name = "CP2t";

            // Close direction
            FormulaData _Closeup = (CLOSE >= REF(CLOSE, 1));
            // A close equal to the previous one counts as up. Example: closes of 50 then 50 make
            // Closeup true, so the bar takes the white-brush variant of its colour.
            _Closeup.Name = "Closeup";
            FormulaData _CloseDn = (CLOSE < REF(CLOSE, 1));
            _CloseDn.Name = "CloseDn";

            // DALDARA 1-20 close coloring
            FormulaData _AA1 = IF(DALDARA == 1 & _CP2a == 3 & _Closeup, STOCK,
                               IF(DALDARA == 2 & _CP2b == 3 & _Closeup, STOCK,
                               IF(DALDARA == 3 & _CP2c == 3 & _Closeup, STOCK,
                               IF(DALDARA == 4 & _CP2d == 3 & _Closeup, STOCK,
                               IF(DALDARA == 5 & _CP2e == 3 & _Closeup, STOCK,
                               IF(DALDARA == 6 & _CP2f == 3 & _Closeup, STOCK,
                               IF(DALDARA == 7 & _CP2g == 3 & _Closeup, STOCK,
                               IF(DALDARA == 8 & _CP2h == 3 & _Closeup, STOCK,
                               IF(DALDARA == 9 & _CP2i == 3 & _Closeup, STOCK,
                               IF(DALDARA == 10 & _CP2j == 3 & _Closeup, STOCK,
                               IF(DALDARA == 11 & _CP2k == 3 & _Closeup, STOCK,
                               IF(DALDARA == 12 & _CP2l == 3 & _Closeup, STOCK,
                               IF(DALDARA == 13 & _CP2m == 3 & _Closeup, STOCK,
                               IF(DALDARA == 14 & _CP2n == 3 & _Closeup, STOCK,
                               IF(DALDARA == 15 & _CP2o == 3 & _Closeup, STOCK,
                               IF(DALDARA == 16 & _CP2p == 3 & _Closeup, STOCK,
                               IF(DALDARA == 17 & _CP2q == 3 & _Closeup, STOCK,
                               IF(DALDARA == 18 & _CP2r == 3 & _Closeup, STOCK,
                               IF(DALDARA == 19 & _CP2s == 3 & _Closeup, STOCK,
                               IF(DALDARA == 20 & _CP2t == 3 & _Closeup, STOCK, double.NaN
                                ))))))))))))))))))));
            // Only one branch of the nested IF can match, because DALDARA holds a single value. CP2
            // only takes 1, 2 or 3, and Closeup and CloseDn are opposite tests, so with DALDARA 1 to
            // 20 a bar lands in at most one of AA1 to AA6. A bar that fails every branch gets NaN
            // and is left out of this series. DALDARA is compared exactly, so a fractional value such
            // as 1.5 matches no branch.
            _AA1.Name = "AA1";
            // AA1 and AA2 cover a score of 3, a close at or below all three filters, with a
            // DarkRed outline; AA1 uses a white brush for a rising close. Each AA series carries
            // STOCK on matching bars and is styled with MONOSTOCK.
            _AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same twenty branches as AA1 with CloseDn in place of Closeup, so AA1 and AA2 never
            // both carry a value on the same bar.
            FormulaData _AA2 = IF(DALDARA == 1 & _CP2a == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 2 & _CP2b == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 3 & _CP2c == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 4 & _CP2d == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 5 & _CP2e == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 6 & _CP2f == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 7 & _CP2g == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 8 & _CP2h == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 9 & _CP2i == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 10 & _CP2j == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 11 & _CP2k == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 12 & _CP2l == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 13 & _CP2m == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 14 & _CP2n == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 15 & _CP2o == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 16 & _CP2p == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 17 & _CP2q == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 18 & _CP2r == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 19 & _CP2s == 3 & _CloseDn, STOCK,
                               IF(DALDARA == 20 & _CP2t == 3 & _CloseDn, STOCK, double.NaN
                                ))))))))))))))))))));
            _AA2.Name = "AA2";
            _AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Score 2, a close inside the group's range: gold outline with a white brush for an up
            // close.
            FormulaData _AA3 = IF(DALDARA == 1 & _CP2a == 2 & _Closeup, STOCK,            // 'Gray', Closeup
                               IF(DALDARA == 2 & _CP2b == 2 & _Closeup, STOCK,
                               IF(DALDARA == 3 & _CP2c == 2 & _Closeup, STOCK,
                               IF(DALDARA == 4 & _CP2d == 2 & _Closeup, STOCK,
                               IF(DALDARA == 5 & _CP2e == 2 & _Closeup, STOCK,
                               IF(DALDARA == 6 & _CP2f == 2 & _Closeup, STOCK,
                               IF(DALDARA == 7 & _CP2g == 2 & _Closeup, STOCK,
                               IF(DALDARA == 8 & _CP2h == 2 & _Closeup, STOCK,
                               IF(DALDARA == 9 & _CP2i == 2 & _Closeup, STOCK,
                               IF(DALDARA == 10 & _CP2j == 2 & _Closeup, STOCK,
                               IF(DALDARA == 11 & _CP2k == 2 & _Closeup, STOCK,
                               IF(DALDARA == 12 & _CP2l == 2 & _Closeup, STOCK,
                               IF(DALDARA == 13 & _CP2m == 2 & _Closeup, STOCK,
                               IF(DALDARA == 14 & _CP2n == 2 & _Closeup, STOCK,
                               IF(DALDARA == 15 & _CP2o == 2 & _Closeup, STOCK,
                               IF(DALDARA == 16 & _CP2p == 2 & _Closeup, STOCK,
                               IF(DALDARA == 17 & _CP2q == 2 & _Closeup, STOCK,
                               IF(DALDARA == 18 & _CP2r == 2 & _Closeup, STOCK,
                               IF(DALDARA == 19 & _CP2s == 2 & _Closeup, STOCK,
                               IF(DALDARA == 20 & _CP2t == 2 & _Closeup, STOCK, double.NaN
                                ))))))))))))))))))));
            _AA3.Name = "AA3";
            _AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Score 2 with a falling close: gold brush and gold outline.
            FormulaData _AA4 = IF(DALDARA == 1 & _CP2a == 2 & _CloseDn, STOCK,            // 'Gray', CloseDn
                               IF(DALDARA == 2 & _CP2b == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 3 & _CP2c == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 4 & _CP2d == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 5 & _CP2e == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 6 & _CP2f == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 7 & _CP2g == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 8 & _CP2h == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 9 & _CP2i == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 10 & _CP2j == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 11 & _CP2k == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 12 & _CP2l == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 13 & _CP2m == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 14 & _CP2n == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 15 & _CP2o == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 16 & _CP2p == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 17 & _CP2q == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 18 & _CP2r == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 19 & _CP2s == 2 & _CloseDn, STOCK,
                               IF(DALDARA == 20 & _CP2t == 2 & _CloseDn, STOCK, double.NaN
                                ))))))))))))))))))));
            _AA4.Name = "AA4";
            _AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Score 1, a close at or above all three filters: blue outline with a white brush for
            // an up close. A close tied with all three filters lands here rather than in AA1 or
            // AA2.
            FormulaData _AA5 = IF(DALDARA == 1 & _CP2a == 1 & _Closeup, STOCK,
                               IF(DALDARA == 2 & _CP2b == 1 & _Closeup, STOCK,
                               IF(DALDARA == 3 & _CP2c == 1 & _Closeup, STOCK,
                               IF(DALDARA == 4 & _CP2d == 1 & _Closeup, STOCK,
                               IF(DALDARA == 5 & _CP2e == 1 & _Closeup, STOCK,
                               IF(DALDARA == 6 & _CP2f == 1 & _Closeup, STOCK,
                               IF(DALDARA == 7 & _CP2g == 1 & _Closeup, STOCK,
                               IF(DALDARA == 8 & _CP2h == 1 & _Closeup, STOCK,
                               IF(DALDARA == 9 & _CP2i == 1 & _Closeup, STOCK,
                               IF(DALDARA == 10 & _CP2j == 1 & _Closeup, STOCK,
                               IF(DALDARA == 11 & _CP2k == 1 & _Closeup, STOCK,
                               IF(DALDARA == 12 & _CP2l == 1 & _Closeup, STOCK,
                               IF(DALDARA == 13 & _CP2m == 1 & _Closeup, STOCK,
                               IF(DALDARA == 14 & _CP2n == 1 & _Closeup, STOCK,
                               IF(DALDARA == 15 & _CP2o == 1 & _Closeup, STOCK,
                               IF(DALDARA == 16 & _CP2p == 1 & _Closeup, STOCK,
                               IF(DALDARA == 17 & _CP2q == 1 & _Closeup, STOCK,
                               IF(DALDARA == 18 & _CP2r == 1 & _Closeup, STOCK,
                               IF(DALDARA == 19 & _CP2s == 1 & _Closeup, STOCK,
                               IF(DALDARA == 20 & _CP2t == 1 & _Closeup, STOCK, double.NaN
                                ))))))))))))))))))));
            _AA5.Name = "AA5";
            _AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Score 1 with a falling close: solid blue.
            FormulaData _AA6 = IF(DALDARA == 1 & _CP2a == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 2 & _CP2b == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 3 & _CP2c == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 4 & _CP2d == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 5 & _CP2e == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 6 & _CP2f == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 7 & _CP2g == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 8 & _CP2h == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 9 & _CP2i == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 10 & _CP2j == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 11 & _CP2k == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 12 & _CP2l == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 13 & _CP2m == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 14 & _CP2n == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 15 & _CP2o == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 16 & _CP2p == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 17 & _CP2q == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 18 & _CP2r == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 19 & _CP2s == 1 & _CloseDn, STOCK,
                               IF(DALDARA == 20 & _CP2t == 1 & _CloseDn, STOCK, double.NaN
                                ))))))))))))))))))));
            _AA6.Name = "AA6";
            _AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA21 close coloring
            FormulaData _AA7 = IF(DALDARA == 21 & CLOSE < _PLmn & _Closeup, STOCK, double.NaN);
            // DALDARA 21 compares the close with the DD pair instead of the filters. Within each
            // colour the brush is white when the close rose and matches the outline colour when it
            // fell, the same pairing used by AA1 to AA6.
            _AA7.Name = "AA7";
            _AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Red under DALDARA 21 needs the close strictly below both DD and DD1.
            FormulaData _AA8 = IF(DALDARA == 21 & CLOSE < _PLmn & _CloseDn, STOCK, double.NaN);
            _AA8.Name = "AA8";
            _AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Blue needs the close at or above both DD values. Together with the red and gold
            // tests, each close with numeric DD values falls in exactly one band.
            FormulaData _AA9 = IF(DALDARA == 21 & CLOSE >= _PLmx & _Closeup, STOCK, double.NaN);
            _AA9.Name = "AA9";
            _AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData _AA10 = IF(DALDARA == 21 & CLOSE >= _PLmx & _CloseDn, STOCK, double.NaN);
            _AA10.Name = "AA10";
            _AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Under DALDARA 21, a close exactly on PLmn, below PLmx, is gold. Example: PLmn 10 and
            // PLmx 12; a close of 9.5 is red, 11 is gold, 12 or above is blue, and exactly 10 is
            // gold. When DD equals DD1 the two limits meet, and a close on them counts as at or
            // above PLmx.
            FormulaData _AA11 = IF(DALDARA == 21 & CLOSE >= _PLmn & CLOSE < _PLmx & _Closeup, STOCK, double.NaN);            // 'Gray'
            _AA11.Name = "AA11";
            _AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData _AA12 = IF(DALDARA == 21 & CLOSE >= _PLmn & CLOSE < _PLmx & _CloseDn, STOCK, double.NaN);            // 'Gray'
            _AA12.Name = "AA12";
            _AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA22 close coloring
            FormulaData _AA13 = IF(DALDARA == 22 & CLOSE < _MnTK & _Closeup, STOCK, double.NaN);
            // DALDARA 22 uses the current Tenkan and Kijun, with no shift, as its lower and upper
            // limits through MnTK and MxTK.
            _AA13.Name = "AA13";
            _AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Red under DALDARA 22 needs the close strictly below both Tenkan and Kijun.
            FormulaData _AA14 = IF(DALDARA == 22 & CLOSE < _MnTK & _CloseDn, STOCK, double.NaN);
            _AA14.Name = "AA14";
            _AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Blue needs the close at or above both lines. When Tenkan equals Kijun the gold range
            // is empty and a close on them is blue, as with the DD pair.
            FormulaData _AA15 = IF(DALDARA == 22 & CLOSE >= _MxTK & _Closeup, STOCK, double.NaN);
            _AA15.Name = "AA15";
            _AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData _AA16 = IF(DALDARA == 22 & CLOSE >= _MxTK & _CloseDn, STOCK, double.NaN);
            _AA16.Name = "AA16";
            _AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on MnTK, below MxTK, is gold under DALDARA 22.
            FormulaData _AA17 = IF(DALDARA == 22 & CLOSE >= _MnTK & CLOSE < _MxTK & _Closeup, STOCK, double.NaN);            // 'Gray'
            _AA17.Name = "AA17";
            _AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData _AA18 = IF(DALDARA == 22 & CLOSE >= _MnTK & CLOSE < _MxTK & _CloseDn, STOCK, double.NaN);            // 'Gray'
            _AA18.Name = "AA18";
            _AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display off for all eighteen colouring series, as for the lines above.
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
            SETTEXTVISIBLE(_AA17, false);
            SETTEXTVISIBLE(_AA18, false);


            // Returns 39 series in this order: five bands, five lines, six fills, the DD group,
            // then AA1 to AA18. The filters, CP2 scores, limits and direction flags are not in the
            // list; they serve only to build the returned series.
            return new FormulaPackage(new FormulaData[] {
            _Mid, _HL, _LL, _HL2, _LL2,
            _Tenkan, _Kijun, _Chikou, _SenkouA, _SenkouB,
            _CloudGreen, _CloudRed, _CloudSBull, _CloudSBear, _CloudTBull, _CloudTBear,
            _DD, _DD1, _WD, _PL_Down, _PL_UP,
            _AA1, _AA2, _AA3, _AA4, _AA5, _AA6, _AA7, _AA8, _AA9, _AA10,
            _AA11, _AA12, _AA13, _AA14, _AA15, _AA16, _AA17, _AA18
            }, "");
        }

        /// <summary>
        /// Display name Clouds, shorter than the class name; Description returns an empty text.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return "";} }
    }
}

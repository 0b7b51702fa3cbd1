/*
 * Builds a price-chart overlay from bar data in a single pass of Run. It draws bands around a
 * lagged typical-price average, cloud lines made from highest-high and lowest-low midpoints with
 * shaded fills between them, and two short typical-price averages. Twenty filtered high/low
 * channels each cast a 0/1 vote per bar, and the votes are summed into a count. The DALDARA
 * parameter then picks one rule, based on the count, one channel, the short averages or the cloud
 * lines. Sixteen AA series colour the bars under that rule, with a hollow body when the close did
 * not fall and a solid body when it did.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_3_Thru_60_IC_BB60_PL_Dots : FormulaBase {
        /// <summary>
        /// Window length shared by the typical-price average behind MID and by every STDP of closes
        /// that sets the band widths, so both move together when it changes.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner bands. With MID 100, STDP 2 and P1 1, HL is 102 and LL is 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer bands. With the same MID 100 and STDP 2, P2 2 gives HL2 104 and
        /// LL2 96. The outer pair lies outside the inner pair only while P2 exceeds P1.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the Tenkan midpoint only. No other series reads it directly.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun window, doubled as the SenkouB window, as the REF shift of
        /// both Senkou lines, and negated as the REF shift for Chikou. With 26, SenkouB takes its
        /// midpoint over 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero hides Chikou by making it NaN on every bar. Any other value, not just 1, shows it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with exact equality in every AA selector, so only one of the mode branches can
        /// be true for a given run.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven user parameters as double-typed string values. The cloud periods and
        /// the Chikou flag are registered in mixed case, while the fields use upper case.
        /// </summary>
        public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_3_Thru_60_IC_BB60_PL_Dots() {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA picks the bar-colouring mode: 1 uses the trend count, 2 to 21 use a single
            // Butterworth channel (2 uses the 3-bar one, 21 the 60-bar one), 22 uses the short
            // typical-price average and 23 uses the conversion and base lines. Any other value,
            // including 0 or a fraction, leaves every AA series NaN, so no bar is coloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }
        /// <summary>
        /// Builds every series in order from the provider's bars, since each later series is an
        /// expression over earlier ones. It returns only the drawable ones. Counting and helper
        /// series such as Hlv, ssl, B, Total, MnTK and PLmx are built and named but left out of the
        /// package, so they feed other series without being drawn themselves.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any series expression, so H, L, C, CLOSE, HIGH, LOW and STOCK below
            // are built after the provider is in place.
            DataProvider = DP;
            // BB Casket
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            // Typical price is (high + low + close) / 3. With high 12, low 8 and close 10 it is
            // 10. That value is averaged over BBN bars and passed through REF with a shift of 1.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The band offset is P1 times STDP of the close over the same BBN window. The lower
            // inner band subtracts the same offset, so HL and LL stay symmetric about MID.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Same construction as the inner bands, with P2 in place of P1. The deviation series
            // is rebuilt for each band rather than shared.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // suppress indicator display for Bolliger Casket
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Ichi Cloud Thru 60
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is a plain double, so this test has a single outcome for the whole run
            // and picks one branch for every bar.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // the fills below and the gold zone of mode 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Average of Tenkan and Kijun, passed through REF with shift KIJUNPERIOD. Tenkan 105
            // and Kijun 101 give 103 before the shift.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The midpoint uses a window twice KIJUNPERIOD and is shifted by the same KIJUNPERIOD
            // as SenkouA, so the two span lines stay aligned.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Fills from MnTK up to MxSAB only on bars where even the lower of Tenkan and Kijun
            // sits above the higher span line. With Tenkan 110, Kijun 108 and spans 105 and 103,
            // the fill runs between 108 and 105.
            FormulaData CG1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CG1.SetAttrs("Brush#307FFF00");
            // Mirror of the fill above. It fills only where the higher of Tenkan and Kijun is
            // still below the lower span line.
            FormulaData CR1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CR1.SetAttrs("Brush#30F4A460");
            // The two span fills cover the same pair of lines. The condition only decides which
            // brush is used, and bars where SenkouA equals SenkouB get neither fill.
            FormulaData CB1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CB1.SetAttrs("Brush#300000FF");
            FormulaData CR2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CR2.SetAttrs("Brush#30FF0000");
            // Fills between Tenkan and Kijun with one brush when Tenkan is above and the other
            // when Kijun is above. Equal values get no fill.
            FormulaData CC1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CC1.SetAttrs("Brush#3500FFFF");
            FormulaData CM1 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CM1.SetAttrs("Brush#30FF00FF");
            // suppress indicator display for Ichi Cloud Thru 60
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // PL_3EMA
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar version of the same average. It is returned for drawing only, and no
            // colouring rule reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and lower of DD and DD1. Mode 22 tests the close
            // against them.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            // suppress indicator display for PL_3EMA
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PL_Paint Bars Before Trend Change
            FormulaData CG2 = FILLRGN(DD > DD1, DD, DD1);
            CG2.SetAttrs("Brush#5000FF00");
            FormulaData CG3 = FILLRGN(DD < DD1, DD, DD1);
            CG3.SetAttrs("Brush#80008000");
            // Channel k, for k from 1 to 20, filters HIGH and LOW with period 3k. So H1 and L1 use
            // 3, H7 and L7 use 21, and H20 and L20 use 60. Mode m from 2 to 21 reads vote B(m-1),
            // which comes from channel m-1. Mode 8 therefore uses the period-21 channel, and
            // changing a period here changes what that mode tests.
            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, 3);
            H1.Name = "H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, 3);
            L1.Name = "L1";
            FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, 6);
            H2.Name = "H2";
            FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, 6);
            L2.Name = "L2";
            FormulaData H3 = BUTTERWORTHFILTER_2POLE(HIGH, 9);
            H3.Name = "H3";
            FormulaData L3 = BUTTERWORTHFILTER_2POLE(LOW, 9);
            L3.Name = "L3";
            FormulaData H4 = BUTTERWORTHFILTER_2POLE(HIGH, 12);
            H4.Name = "H4";
            FormulaData L4 = BUTTERWORTHFILTER_2POLE(LOW, 12);
            L4.Name = "L4";
            FormulaData H5 = BUTTERWORTHFILTER_2POLE(HIGH, 15);
            H5.Name = "H5";
            FormulaData L5 = BUTTERWORTHFILTER_2POLE(LOW, 15);
            L5.Name = "L5";
            FormulaData H6 = BUTTERWORTHFILTER_2POLE(HIGH, 18);
            H6.Name = "H6";
            FormulaData L6 = BUTTERWORTHFILTER_2POLE(LOW, 18);
            L6.Name = "L6";
            FormulaData H7 = BUTTERWORTHFILTER_2POLE(HIGH, 21);
            H7.Name = "H7";
            FormulaData L7 = BUTTERWORTHFILTER_2POLE(LOW, 21);
            L7.Name = "L7";
            FormulaData H8 = BUTTERWORTHFILTER_2POLE(HIGH, 24);
            H8.Name = "H8";
            FormulaData L8 = BUTTERWORTHFILTER_2POLE(LOW, 24);
            L8.Name = "L8";
            FormulaData H9 = BUTTERWORTHFILTER_2POLE(HIGH, 27);
            H9.Name = "H9";
            FormulaData L9 = BUTTERWORTHFILTER_2POLE(LOW, 27);
            L9.Name = "L9";
            FormulaData H10 = BUTTERWORTHFILTER_2POLE(HIGH, 30);
            H10.Name = "H10";
            FormulaData L10 = BUTTERWORTHFILTER_2POLE(LOW, 30);
            L10.Name = "L10";
            FormulaData H11 = BUTTERWORTHFILTER_2POLE(HIGH, 33);
            H11.Name = "H11";
            FormulaData L11 = BUTTERWORTHFILTER_2POLE(LOW, 33);
            L11.Name = "L11";
            FormulaData H12 = BUTTERWORTHFILTER_2POLE(HIGH, 36);
            H12.Name = "H12";
            FormulaData L12 = BUTTERWORTHFILTER_2POLE(LOW, 36);
            L12.Name = "L12";
            FormulaData H13 = BUTTERWORTHFILTER_2POLE(HIGH, 39);
            H13.Name = "H13";
            FormulaData L13 = BUTTERWORTHFILTER_2POLE(LOW, 39);
            L13.Name = "L13";
            FormulaData H14 = BUTTERWORTHFILTER_2POLE(HIGH, 42);
            H14.Name = "H14";
            FormulaData L14 = BUTTERWORTHFILTER_2POLE(LOW, 42);
            L14.Name = "L14";
            FormulaData H15 = BUTTERWORTHFILTER_2POLE(HIGH, 45);
            H15.Name = "H15";
            FormulaData L15 = BUTTERWORTHFILTER_2POLE(LOW, 45);
            L15.Name = "L15";
            FormulaData H16 = BUTTERWORTHFILTER_2POLE(HIGH, 48);
            H16.Name = "H16";
            FormulaData L16 = BUTTERWORTHFILTER_2POLE(LOW, 48);
            L16.Name = "L16";
            FormulaData H17 = BUTTERWORTHFILTER_2POLE(HIGH, 51);
            H17.Name = "H17";
            FormulaData L17 = BUTTERWORTHFILTER_2POLE(LOW, 51);
            L17.Name = "L17";
            FormulaData H18 = BUTTERWORTHFILTER_2POLE(HIGH, 54);
            H18.Name = "H18";
            FormulaData L18 = BUTTERWORTHFILTER_2POLE(LOW, 54);
            L18.Name = "L18";
            FormulaData H19 = BUTTERWORTHFILTER_2POLE(HIGH, 57);
            H19.Name = "H19";
            FormulaData L19 = BUTTERWORTHFILTER_2POLE(LOW, 57);
            L19.Name = "L19";
            FormulaData H20 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
            H20.Name = "H20";
            FormulaData L20 = BUTTERWORTHFILTER_2POLE(LOW, 60);
            L20.Name = "L20";
            // Per-bar channel state: 1 when the close is above the filtered high, -1 when it is
            // below the filtered low, and 0 inside. With H1 105 and L1 100, a close of 106 gives
            // 1, 99 gives -1 and 102 gives 0. An inside bar becomes 0 and does not keep the
            // earlier state.
            FormulaData HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
            HlvA.Name = "HlvA";
            FormulaData HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0));
            HlvB.Name = "HlvB";
            FormulaData HlvC = IF(CLOSE > H3, 1, IF(CLOSE < L3, -1, 0));
            HlvC.Name = "HlvC";
            FormulaData HlvD = IF(CLOSE > H4, 1, IF(CLOSE < L4, -1, 0));
            HlvD.Name = "HlvD";
            FormulaData HlvE = IF(CLOSE > H5, 1, IF(CLOSE < L5, -1, 0));
            HlvE.Name = "HlvE";
            FormulaData HlvF = IF(CLOSE > H6, 1, IF(CLOSE < L6, -1, 0));
            HlvF.Name = "HlvF";
            FormulaData HlvG = IF(CLOSE > H7, 1, IF(CLOSE < L7, -1, 0));
            HlvG.Name = "HlvG";
            FormulaData HlvH = IF(CLOSE > H8, 1, IF(CLOSE < L8, -1, 0));
            HlvH.Name = "HlvH";
            FormulaData HlvI = IF(CLOSE > H9, 1, IF(CLOSE < L9, -1, 0));
            HlvI.Name = "HlvI";
            FormulaData HlvJ = IF(CLOSE > H10, 1, IF(CLOSE < L10, -1, 0));
            HlvJ.Name = "HlvJ";
            FormulaData HlvK = IF(CLOSE > H11, 1, IF(CLOSE < L11, -1, 0));
            HlvK.Name = "HlvK";
            FormulaData HlvL = IF(CLOSE > H12, 1, IF(CLOSE < L12, -1, 0));
            HlvL.Name = "HlvL";
            FormulaData HlvM = IF(CLOSE > H13, 1, IF(CLOSE < L13, -1, 0));
            HlvM.Name = "HlvM";
            FormulaData HlvN = IF(CLOSE > H14, 1, IF(CLOSE < L14, -1, 0));
            HlvN.Name = "HlvN";
            FormulaData HlvO = IF(CLOSE > H15, 1, IF(CLOSE < L15, -1, 0));
            HlvO.Name = "HlvO";
            FormulaData HlvP = IF(CLOSE > H16, 1, IF(CLOSE < L16, -1, 0));
            HlvP.Name = "HlvP";
            FormulaData HlvQ = IF(CLOSE > H17, 1, IF(CLOSE < L17, -1, 0));
            HlvQ.Name = "HlvQ";
            FormulaData HlvR = IF(CLOSE > H18, 1, IF(CLOSE < L18, -1, 0));
            HlvR.Name = "HlvR";
            FormulaData HlvS = IF(CLOSE > H19, 1, IF(CLOSE < L19, -1, 0));
            HlvS.Name = "HlvS";
            FormulaData HlvT = IF(CLOSE > H20, 1, IF(CLOSE < L20, -1, 0));
            HlvT.Name = "HlvT";
            // When the state is -1, Down takes the filtered high and Up the filtered low. For 0 or
            // 1 they swap. With H1 105, L1 100 and state -1, Up is 100 and Down is 105, so the
            // vote built from them is 0. With state 0 or 1, Up is 105, so the vote is 1.
            FormulaData sslDownA = IF(HlvA < 0, H1, L1);
            sslDownA.Name = "sslDownA";
            FormulaData sslUpA = IF(HlvA < 0, L1, H1);
            sslUpA.Name = "sslUpA";
            FormulaData sslDownB = IF(HlvB < 0, H2, L2);
            sslDownB.Name = "sslDownB";
            FormulaData sslUpB = IF(HlvB < 0, L2, H2);
            sslUpB.Name = "sslUpB";
            FormulaData sslDownC = IF(HlvC < 0, H3, L3);
            sslDownC.Name = "sslDownC";
            FormulaData sslUpC = IF(HlvC < 0, L3, H3);
            sslUpC.Name = "sslUpC";
            FormulaData sslDownD = IF(HlvD < 0, H4, L4);
            sslDownD.Name = "sslDownD";
            FormulaData sslUpD = IF(HlvD < 0, L4, H4);
            sslUpD.Name = "sslUpD";
            FormulaData sslDownE = IF(HlvE < 0, H5, L5);
            sslDownE.Name = "sslDownE";
            FormulaData sslUpE = IF(HlvE < 0, L5, H5);
            sslUpE.Name = "sslUpE";
            FormulaData sslDownF = IF(HlvF < 0, H6, L6);
            sslDownF.Name = "sslDownF";
            FormulaData sslUpF = IF(HlvF < 0, L6, H6);
            sslUpF.Name = "sslUpF";
            FormulaData sslDownG = IF(HlvG < 0, H7, L7);
            sslDownG.Name = "sslDownG";
            FormulaData sslUpG = IF(HlvG < 0, L7, H7);
            sslUpG.Name = "sslUpG";
            FormulaData sslDownH = IF(HlvH < 0, H8, L8);
            sslDownH.Name = "sslDownH";
            FormulaData sslUpH = IF(HlvH < 0, L8, H8);
            sslUpH.Name = "sslUpH";
            FormulaData sslDownI = IF(HlvI < 0, H9, L9);
            sslDownI.Name = "sslDownI";
            FormulaData sslUpI = IF(HlvI < 0, L9, H9);
            sslUpI.Name = "sslUpI";
            FormulaData sslDownJ = IF(HlvJ < 0, H10, L10);
            sslDownJ.Name = "sslDownJ";
            FormulaData sslUpJ = IF(HlvJ < 0, L10, H10);
            sslUpJ.Name = "sslUpJ";
            FormulaData sslDownK = IF(HlvK < 0, H11, L11);
            sslDownK.Name = "sslDownK";
            FormulaData sslUpK = IF(HlvK < 0, L11, H11);
            sslUpK.Name = "sslUpK";
            FormulaData sslDownL = IF(HlvL < 0, H12, L12);
            sslDownL.Name = "sslDownL";
            FormulaData sslUpL = IF(HlvL < 0, L12, H12);
            sslUpL.Name = "sslUpL";
            FormulaData sslDownM = IF(HlvM < 0, H13, L13);
            sslDownM.Name = "sslDownM";
            FormulaData sslUpM = IF(HlvM < 0, L13, H13);
            sslUpM.Name = "sslUpM";
            FormulaData sslDownN = IF(HlvN < 0, H14, L14);
            sslDownN.Name = "sslDownN";
            FormulaData sslUpN = IF(HlvN < 0, L14, H14);
            sslUpN.Name = "sslUpN";
            FormulaData sslDownO = IF(HlvO < 0, H15, L15);
            sslDownO.Name = "sslDownO";
            FormulaData sslUpO = IF(HlvO < 0, L15, H15);
            sslUpO.Name = "sslUpO";
            FormulaData sslDownP = IF(HlvP < 0, H16, L16);
            sslDownP.Name = "sslDownP";
            FormulaData sslUpP = IF(HlvP < 0, L16, H16);
            sslUpP.Name = "sslUpP";
            FormulaData sslDownQ = IF(HlvQ < 0, H17, L17);
            sslDownQ.Name = "sslDownQ";
            FormulaData sslUpQ = IF(HlvQ < 0, L17, H17);
            sslUpQ.Name = "sslUpQ";
            FormulaData sslDownR = IF(HlvR < 0, H18, L18);
            sslDownR.Name = "sslDownR";
            FormulaData sslUpR = IF(HlvR < 0, L18, H18);
            sslUpR.Name = "sslUpR";
            FormulaData sslDownS = IF(HlvS < 0, H19, L19);
            sslDownS.Name = "sslDownS";
            FormulaData sslUpS = IF(HlvS < 0, L19, H19);
            sslUpS.Name = "sslUpS";
            FormulaData sslDownT = IF(HlvT < 0, H20, L20);
            sslDownT.Name = "sslDownT";
            FormulaData sslUpT = IF(HlvT < 0, L20, H20);
            sslUpT.Name = "sslUpT";
            // Vote is 1 when Up exceeds Down. While the filtered high is above the filtered low,
            // this is 1 for states 0 and 1 and 0 for state -1. If the two filtered lines are
            // equal, the vote is 0 whatever the state.
            FormulaData B1 = IF(sslUpA > sslDownA, 1, 0);
            B1.Name = "A1";
            FormulaData B2 = IF(sslUpB > sslDownB, 1, 0);
            B2.Name = "A2";
            FormulaData B3 = IF(sslUpC > sslDownC, 1, 0);
            B3.Name = "A3";
            FormulaData B4 = IF(sslUpD > sslDownD, 1, 0);
            B4.Name = "A4";
            FormulaData B5 = IF(sslUpE > sslDownE, 1, 0);
            B5.Name = "A5";
            FormulaData B6 = IF(sslUpF > sslDownF, 1, 0);
            B6.Name = "A6";
            FormulaData B7 = IF(sslUpG > sslDownG, 1, 0);
            B7.Name = "A7";
            FormulaData B8 = IF(sslUpH > sslDownH, 1, 0);
            B8.Name = "A8";
            FormulaData B9 = IF(sslUpI > sslDownI, 1, 0);
            B9.Name = "A9";
            FormulaData B10 = IF(sslUpJ > sslDownJ, 1, 0);
            B10.Name = "A10";
            FormulaData B11 = IF(sslUpK > sslDownK, 1, 0);
            B11.Name = "A11";
            FormulaData B12 = IF(sslUpL > sslDownL, 1, 0);
            B12.Name = "A12";
            FormulaData B13 = IF(sslUpM > sslDownM, 1, 0);
            B13.Name = "A13";
            FormulaData B14 = IF(sslUpN > sslDownN, 1, 0);
            B14.Name = "A14";
            FormulaData B15 = IF(sslUpO > sslDownO, 1, 0);
            B15.Name = "A15";
            FormulaData B16 = IF(sslUpP > sslDownP, 1, 0);
            B16.Name = "A16";
            FormulaData B17 = IF(sslUpQ > sslDownQ, 1, 0);
            B17.Name = "A17";
            FormulaData B18 = IF(sslUpR > sslDownR, 1, 0);
            B18.Name = "A18";
            FormulaData B19 = IF(sslUpS > sslDownS, 1, 0);
            B19.Name = "A19";
            FormulaData B20 = IF(sslUpT > sslDownT, 1, 0);
            B20.Name = "A20";

            // Total
            FormulaData Total = B1 + B2 + B3 + B4 + B5 + B6 + B7 + B8 + B9 + B10 + B11 + B12 + B13 + B14 + B15 + B16 + B17 + B18 + B19 + B20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Signal
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Only one branch can match on a bar because DALDARA holds a single value. Mode 1 compares
            // the trend count with the previous bar, and modes 2 to 21 test channel B(DALDARA-1). This
            // series takes bars where the test is bearish (count fell, or close below that
            // channel) and the close did not fall, drawn hollow in dark red. Bars that match no
            // branch get NaN and are left to the other AA series.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                  IF(DALDARA == 2 & B1 == 0 & Closeup, STOCK,
                  IF(DALDARA == 3 & B2 == 0 & Closeup, STOCK,
                  IF(DALDARA == 4 & B3 == 0 & Closeup, STOCK,
                  IF(DALDARA == 5 & B4 == 0 & Closeup, STOCK,
                  IF(DALDARA == 6 & B5 == 0 & Closeup, STOCK,
                  IF(DALDARA == 7 & B6 == 0 & Closeup, STOCK,
                  IF(DALDARA == 8 & B7 == 0 & Closeup, STOCK,
                  IF(DALDARA == 9 & B8 == 0 & Closeup, STOCK,
                  IF(DALDARA == 10 & B9 == 0 & Closeup, STOCK,
                  IF(DALDARA == 11 & B10 == 0 & Closeup, STOCK,
                  IF(DALDARA == 12 & B11 == 0 & Closeup, STOCK,
                  IF(DALDARA == 13 & B12 == 0 & Closeup, STOCK,
                  IF(DALDARA == 14 & B13 == 0 & Closeup, STOCK,
                  IF(DALDARA == 15 & B14 == 0 & Closeup, STOCK,
                  IF(DALDARA == 16 & B15 == 0 & Closeup, STOCK,
                  IF(DALDARA == 17 & B16 == 0 & Closeup, STOCK,
                  IF(DALDARA == 18 & B17 == 0 & Closeup, STOCK,
                  IF(DALDARA == 19 & B18 == 0 & Closeup, STOCK,
                  IF(DALDARA == 20 & B19 == 0 & Closeup, STOCK,
                  IF(DALDARA == 21 & B20 == 0 & Closeup, STOCK, double.NaN
            )))))))))))))))))))));
            AA1.Name = "AA1";
            // The White brush paired with the DarkRed colour gives the hollow variant of the
            // bearish colouring. AA2 uses the DarkRed brush for the solid one.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same selector as AA1 but for bars whose close fell, drawn solid dark red. In mode 5,
            // a bar with B4 at 0 and a close of 99 after 100 lands here.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                  IF(DALDARA == 2 & B1 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 3 & B2 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 4 & B3 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 5 & B4 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 6 & B5 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 7 & B6 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 8 & B7 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 9 & B8 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 10 & B9 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 11 & B10 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 12 & B11 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 13 & B12 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 14 & B13 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 15 & B14 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 16 & B15 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 17 & B16 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 18 & B17 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 19 & B18 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 20 & B19 == 0 & CloseDn, STOCK,
                  IF(DALDARA == 21 & B20 == 0 & CloseDn, STOCK, double.NaN
            )))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Bullish counterpart of AA1. In mode 1, a Total that held level counts as bullish, so
            // 12 after 12 with a close that did not fall lands here. In modes 2 to 21, the chosen
            // vote must be 1.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
                  IF(DALDARA == 2 & B1 == 1 & Closeup, STOCK,
                  IF(DALDARA == 3 & B2 == 1 & Closeup, STOCK,
                  IF(DALDARA == 4 & B3 == 1 & Closeup, STOCK,
                  IF(DALDARA == 5 & B4 == 1 & Closeup, STOCK,
                  IF(DALDARA == 6 & B5 == 1 & Closeup, STOCK,
                  IF(DALDARA == 7 & B6 == 1 & Closeup, STOCK,
                  IF(DALDARA == 8 & B7 == 1 & Closeup, STOCK,
                  IF(DALDARA == 9 & B8 == 1 & Closeup, STOCK,
                  IF(DALDARA == 10 & B9 == 1 & Closeup, STOCK,
                  IF(DALDARA == 11 & B10 == 1 & Closeup, STOCK,
                  IF(DALDARA == 12 & B11 == 1 & Closeup, STOCK,
                  IF(DALDARA == 13 & B12 == 1 & Closeup, STOCK,
                  IF(DALDARA == 14 & B13 == 1 & Closeup, STOCK,
                  IF(DALDARA == 15 & B14 == 1 & Closeup, STOCK,
                  IF(DALDARA == 16 & B15 == 1 & Closeup, STOCK,
                  IF(DALDARA == 17 & B16 == 1 & Closeup, STOCK,
                  IF(DALDARA == 18 & B17 == 1 & Closeup, STOCK,
                  IF(DALDARA == 19 & B18 == 1 & Closeup, STOCK,
                  IF(DALDARA == 20 & B19 == 1 & Closeup, STOCK,
                  IF(DALDARA == 21 & B20 == 1 & Closeup, STOCK, double.NaN
            )))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Bullish test with a falling close, drawn solid blue. For a mode from 1 to 21, where
            // the compared values are numbers, each bar meets exactly one of AA1 to AA4.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                  IF(DALDARA == 2 & B1 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 3 & B2 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 4 & B3 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 5 & B4 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 6 & B5 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 7 & B6 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 8 & B7 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 9 & B8 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 10 & B9 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 11 & B10 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 12 & B11 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 13 & B12 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 14 & B13 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 15 & B14 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 16 & B15 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 17 & B16 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 18 & B17 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 19 & B18 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 20 & B19 == 1 & CloseDn, STOCK,
                  IF(DALDARA == 21 & B20 == 1 & CloseDn, STOCK, double.NaN
            )))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 compares the close with the two latest lagged short averages. Below both
            // gives red, at or above the higher gives blue, and between them (or on PLmn) gives
            // gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With PLmn 100 and PLmx 102, a close of 99 is red, 101 is gold, and both 102 and 103
            // are blue, since the blue test is at or above PLmx.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 uses the same red, blue and gold rule against the lower and upper of the
            // conversion and base lines. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With MnTK 104 and MxTK 108, a close of 103 is red, 104 and 107 are gold, and 108 is
            // blue, the same split as mode 22.
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text of the sixteen colouring series, as is done for the bands,
            // cloud lines and short averages above.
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
            // The array order is the order the series are handed to the package: bands, cloud
            // lines, fills, short averages with their shading, then AA1 to AA16. Series not listed
            // here are not drawn.
            return new FormulaPackage(new FormulaData[] {
                                      MID,
                                      HL,
                                      LL,
                                      HL2,
                                      LL2,
                                      Tenkan,
                                      Kijun,
                                      Chikou,
                                      SenkouA,
                                      SenkouB,
                                      CG1,
                                      CR1,
                                      CB1,
                                      CR2,
                                      CC1,
                                      CM1,
                                      DD,
                                      DD1,
                                      WD,
                                      CG2,
                                      CG3,
                                      AA1,
                                      AA2,
                                      AA3,
                                      AA4,
                                      AA5,
                                      AA6,
                                      AA7,
                                      AA8,
                                      AA9,
                                      AA10,
                                      AA11,
                                      AA12,
                                      AA13,
                                      AA14,
                                      AA15,
                                      AA16 },
                                      "");
        }
        /// <summary>
        /// Display name reported for the formula. The description is returned as an empty string.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }
}

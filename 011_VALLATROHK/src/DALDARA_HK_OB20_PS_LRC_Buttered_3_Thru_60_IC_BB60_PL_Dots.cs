/*
 * Builds a chart overlay of price series: bands around a one-bar-lagged average of (H+L+C)/3,
 * Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded fills, a short DD pair with
 * its own fills, and sixteen conditional bar series AA1 to AA16. The constructor registers the
 * tunable parameters, and Run builds every series from the data provider in dependency order and
 * returns them in one FormulaPackage. For bar colouring, twenty filters of the open/close
 * midpoint, at periods 3 to 60, are each compared with LRC of the close at the same period. Each
 * comparison is latched into a 0/1 state and the states are summed into Total. DALDARA then picks
 * which state, or which line pair, decides each bar's colour.
 */
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_PS_LRC_Buttered_3_Thru_60_IC_BB60_PL_Dots: JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Bar count for the MID average and for STDP of the close; default 60, bounded 10 to 100
        /// by the constructor.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of STDP for the inner bands HL and LL; default 1.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier of STDP for the outer bands HL2 and LL2; with the defaults of 1 and 2 the
        /// outer pair sits twice as far from MID as the inner pair.
        /// </summary>
        public double P2;
        /// <summary>
        /// Lookback for Tenkan's highest high and lowest low; default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun, and also the shift applied to SenkouA, SenkouB and Chikou; SenkouB's
        /// window is twice this, so the default of 26 gives 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// With 0 the Chikou series is NaN on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared by exact equality with whole numbers 1 to 23 in the AA conditions, so a
        /// fractional value matches no mode and leaves every AA series NaN.
        /// </summary>
        public double DALDARA;

	#region Constructor, Initialize default parameters, Override abstract and virtual functions
        /// <summary>
        /// In each AddParam call the three numeric strings are the default, the lower bound and the
        /// upper bound, in that order, as the DALDARA note below relies on.
        /// </summary>
        public DALDARA_HK_OB20_PS_LRC_Buttered_3_Thru_60_IC_BB60_PL_Dots()
        {
            this.AddParam("BBN","60","10","100","");
            this.AddParam("P1","1",".8","3","");
            this.AddParam("P2","2","1.8","4","");
            this.AddParam("TenkanPeriod","9","0","100","");
            this.AddParam("KijunPeriod","26","0","100","");
            this.AddParam("Chikou_Plt","0","0","1","");
            // DALDARA picks the colouring mode. 1 uses the vote total, 2 to 21 use a single check from
            // A1 to A20, 22 uses the DD pair, and 23 uses Tenkan and Kijun. The parameter is
            // allowed to go down to 0, and with 0 no bars are coloured.
            this.AddParam("DALDARA","2","0","23","");
        }

        /// <summary>
        /// Series are built in order because later ones read earlier ones: bands, Ichimoku lines
        /// and fills, the DD pair, the twenty filter checks, their latched states and Total, and
        /// last the AA bar series. Only the series in the final array are returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the instance before any of the series below are built.
            this.DataProvider = DP;

            // REF(..., 1) takes the average from the previous bar, so the current bar's price does
            // not move MID.
            var VarMID = REF(MA((H + L + C) / 3d, BBN), 1d);
            VarMID.Name = "MID"; VarMID.SetAttrs("Width3,ColorBlue");

            // Band offsets are P1 or P2 times STDP of the close over BBN bars. With MID 100, STDP
            // 2 and the default multipliers: HL 102, LL 98, HL2 104, LL2 96. STDP is taken on the
            // current bar while MID is one bar back.
            var VarHL = VarMID + P1 * STDP(CLOSE, BBN);
            VarHL.Name = "HL"; VarHL.SetAttrs("Width2,ColorBlack");

            var VarLL = VarMID - P1 * STDP(CLOSE, BBN);
            VarLL.Name = "LL"; VarLL.SetAttrs("Width2,ColorBlack");

            var VarHL2 = VarMID + P2 * STDP(CLOSE, BBN);
            VarHL2.Name = "HL2"; VarHL2.SetAttrs("Width2,ColorBlack");

            var VarLL2 = VarMID - P2 * STDP(CLOSE, BBN);
            VarLL2.Name = "LL2"; VarLL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(VarMID, false);
            SETTEXTVISIBLE(VarHL, false);
            SETTEXTVISIBLE(VarLL, false);
            SETTEXTVISIBLE(VarHL2, false);
            SETTEXTVISIBLE(VarLL2, false);

            // Midpoint of the highest high and lowest low over the lookback. For example, a 9-bar
            // high of 110 and low of 100 give a Tenkan of 105; Kijun uses the same rule over
            // KIJUNPERIOD bars.
            var VarTenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            VarTenkan.Name = "Tenkan"; VarTenkan.SetAttrs("ColorCyan");
            var VarKijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            VarKijun.Name = "Kijun"; VarKijun.SetAttrs("ColorMagenta");
            // REF is given a negative offset here, the opposite direction of the positive shifts
            // used elsewhere. Each bar therefore carries the close from KIJUNPERIOD bars away in
            // that direction.
            var VarChikou = IF(CHIKOU_PLT == 0d, double.NaN, REF(C, -KIJUNPERIOD));
            VarChikou.Name = "Chikou"; VarChikou.SetAttrs("ColorBlack");
            // Lower and upper of Tenkan and Kijun on each bar; used by fills J and K and by mode
            // 23.
            var VarMnTK = MIN(VarTenkan, VarKijun);
            VarMnTK.Name = "MnTK";
            var VarMxTK = MAX(VarTenkan, VarKijun);
            VarMxTK.Name = "MxTK";
            var VarBLTK = VarTenkan >= VarKijun;
            VarBLTK.Name = "BLTK";
            var VarBRTK = VarTenkan < VarKijun;
            VarBRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun. SenkouB is the high/low midpoint over 2 ×
            // KIJUNPERIOD bars. Both are shifted by the same KIJUNPERIOD bars, so they stay
            // aligned with each other.
            var VarSenkouA = REF((VarTenkan + VarKijun) / 2d, KIJUNPERIOD);
            VarSenkouA.Name = "SenkouA"; VarSenkouA.SetAttrs("colorBlue");
            var VarSenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            VarSenkouB.Name = "SenkouB"; VarSenkouB.SetAttrs("Colorred");
            // Bottom and top of the SenkouA/SenkouB band; only fills J and K read them.
            var VarMnSAB = MIN(VarSenkouA, VarSenkouB);
            VarMnSAB.Name = "MnSAB";
            var VarMxSAB = MAX(VarSenkouA, VarSenkouB);
            VarMxSAB.Name = "MxSAB";
            var VarBLSAB = VarSenkouA >= VarSenkouB;
            VarBLSAB.Name = "BLSAB";
            var VarBRSAB = VarSenkouA < VarSenkouB;
            VarBRSAB.Name = "BRSAB";

            // J fills where even the lower of Tenkan and Kijun is above the band top, and K where
            // even the upper one is below the band bottom, so the two never hold on the same bar.
            // L and M shade the band by which Senkou line is higher. N and O shade the
            // Tenkan–Kijun gap. All tests are strict, so where the two lines are equal no fill
            // applies.
            var VarJ = FILLRGN((VarMnTK > VarMxSAB), VarMnTK, VarMxSAB);
            VarJ.SetAttrs("Brush#307FFF00");
            var VarK = FILLRGN((VarMxTK < VarMnSAB), VarMxTK, VarMnSAB);
            VarK.SetAttrs("Brush#30F4A460");
            var VarL = FILLRGN((VarSenkouA > VarSenkouB), VarSenkouA, VarSenkouB);
            VarL.SetAttrs("Brush#300000FF");
            var VarM = FILLRGN((VarSenkouB > VarSenkouA), VarSenkouA, VarSenkouB);
            VarM.SetAttrs("Brush#30FF0000");
            var VarN = FILLRGN((VarTenkan > VarKijun), VarTenkan, VarKijun);
            VarN.SetAttrs("Brush#3500FFFF");
            var VarO = FILLRGN((VarKijun > VarTenkan), VarTenkan, VarKijun);
            VarO.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(VarTenkan, false);
            SETTEXTVISIBLE(VarKijun, false);
            SETTEXTVISIBLE(VarChikou, false);
            SETTEXTVISIBLE(VarSenkouA, false);
            SETTEXTVISIBLE(VarSenkouB, false);

            // Three-bar average of the typical price from the previous bar. DD1 is DD one bar
            // further back, so the pair compares the last two DD values. WD is the 15-bar version
            // and is drawn but used in no condition.
            var VarDD = REF(MA((H + L + C) / 3d, 3d), 1d);
            VarDD.Name = "DD"; VarDD.SetAttrs("Width2,ColorDarkGreen");
            var VarDD1 = REF(VarDD, 1d);
            VarDD1.Name = "DD1"; VarDD1.SetAttrs("Width2,ColorDarkGreen");
            var VarWD = REF(MA((H + L + C) / 3d, 15d), 1d);
            VarWD.Name = "WD"; VarWD.SetAttrs("Width3,ColorRed");
            // Upper and lower of the DD pair; only mode 22 reads them.
            var VarPLmx = MAX(VarDD, VarDD1);
            VarPLmx.Name = "PLmx";
            var VarPLmn = MIN(VarDD, VarDD1);
            VarPLmn.Name = "PLmn";

            SETTEXTVISIBLE(VarDD, false);
            SETTEXTVISIBLE(VarDD1, false);
            SETTEXTVISIBLE(VarWD, false);

            // PD shades bars where DD rose from DD1 and QD bars where it fell; on an equal value
            // neither applies.
            var VarPD = FILLRGN((VarDD > VarDD1), VarDD, VarDD1);
            VarPD.SetAttrs("Brush#5000FF00");
            var VarQD = FILLRGN((VarDD < VarDD1), VarDD, VarDD1);
            VarQD.SetAttrs("Brush#80008000");

            // Twenty filters of the open/close midpoint whose periods run from 3 to 60 in steps of
            // 3, so Bk uses period 3k; for example, B7 uses 21. Each is paired below with LRC of
            // the close at the same period.
            var VarB1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 3d);
            VarB1.Name = "B1";
            var VarB2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 6d);
            VarB2.Name = "B2";
            var VarB3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 9d);
            VarB3.Name = "B3";
            var VarB4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 12d);
            VarB4.Name = "B4";
            var VarB5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 15d);
            VarB5.Name = "B5";
            var VarB6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 18d);
            VarB6.Name = "B6";
            var VarB7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 21d);
            VarB7.Name = "B7";
            var VarB8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 24d);
            VarB8.Name = "B8";
            var VarB9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 27d);
            VarB9.Name = "B9";
            var VarB10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 30d);
            VarB10.Name = "B10";
            var VarB11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 33d);
            VarB11.Name = "B11";
            var VarB12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 36d);
            VarB12.Name = "B12";
            var VarB13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 39d);
            VarB13.Name = "B13";
            var VarB14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 42d);
            VarB14.Name = "B14";
            var VarB15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 45d);
            VarB15.Name = "B15";
            var VarB16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 48d);
            VarB16.Name = "B16";
            var VarB17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 51d);
            VarB17.Name = "B17";
            var VarB18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 54d);
            VarB18.Name = "B18";
            var VarB19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 57d);
            VarB19.Name = "B19";
            var VarB20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 60d);
            VarB20.Name = "B20";

            // Dk holds when LRC(C, 3k) is strictly above Bk and Ek when it is strictly below. On a
            // bar where the two are equal, both are false, and the latch below keeps its previous
            // side.
            var VarD1 = LRC(C, 3d) > VarB1;
            VarD1.Name = "D1";
            var VarE1 = LRC(C, 3d) < VarB1;
            VarE1.Name = "E1";
            var VarD2 = LRC(C, 6d) > VarB2;
            VarD2.Name = "D2";
            var VarE2 = LRC(C, 6d) < VarB2;
            VarE2.Name = "E2";
            var VarD3 = LRC(C, 9d) > VarB3;
            VarD3.Name = "D3";
            var VarE3 = LRC(C, 9d) < VarB3;
            VarE3.Name = "E3";
            var VarD4 = LRC(C, 12d) > VarB4;
            VarD4.Name = "D4";
            var VarE4 = LRC(C, 12d) < VarB4;
            VarE4.Name = "E4";
            var VarD5 = LRC(C, 15d) > VarB5;
            VarD5.Name = "D5";
            var VarE5 = LRC(C, 15d) < VarB5;
            VarE5.Name = "E5";
            var VarD6 = LRC(C, 18d) > VarB6;
            VarD6.Name = "D6";
            var VarE6 = LRC(C, 18d) < VarB6;
            VarE6.Name = "E6";
            var VarD7 = LRC(C, 21d) > VarB7;
            VarD7.Name = "D7";
            var VarE7 = LRC(C, 21d) < VarB7;
            VarE7.Name = "E7";
            var VarD8 = LRC(C, 24d) > VarB8;
            VarD8.Name = "D8";
            var VarE8 = LRC(C, 24d) < VarB8;
            VarE8.Name = "E8";
            var VarD9 = LRC(C, 27d) > VarB9;
            VarD9.Name = "D9";
            var VarE9 = LRC(C, 27d) < VarB9;
            VarE9.Name = "E9";
            var VarD10 = LRC(C, 30d) > VarB10;
            VarD10.Name = "D10";
            var VarE10 = LRC(C, 30d) < VarB10;
            VarE10.Name = "E10";
            var VarD11 = LRC(C, 33d) > VarB11;
            VarD11.Name = "D11";
            var VarE11 = LRC(C, 33d) < VarB11;
            VarE11.Name = "E11";
            var VarD12 = LRC(C, 36d) > VarB12;
            VarD12.Name = "D12";
            var VarE12 = LRC(C, 36d) < VarB12;
            VarE12.Name = "E12";
            var VarD13 = LRC(C, 39d) > VarB13;
            VarD13.Name = "D13";
            var VarE13 = LRC(C, 39d) < VarB13;
            VarE13.Name = "E13";
            var VarD14 = LRC(C, 42d) > VarB14;
            VarD14.Name = "D14";
            var VarE14 = LRC(C, 42d) < VarB14;
            VarE14.Name = "E14";
            var VarD15 = LRC(C, 45d) > VarB15;
            VarD15.Name = "D15";
            var VarE15 = LRC(C, 45d) < VarB15;
            VarE15.Name = "E15";
            var VarD16 = LRC(C, 48d) > VarB16;
            VarD16.Name = "D16";
            var VarE16 = LRC(C, 48d) < VarB16;
            VarE16.Name = "E16";
            var VarD17 = LRC(C, 51d) > VarB17;
            VarD17.Name = "D17";
            var VarE17 = LRC(C, 51d) < VarB17;
            VarE17.Name = "E17";
            var VarD18 = LRC(C, 54d) > VarB18;
            VarD18.Name = "D18";
            var VarE18 = LRC(C, 54d) < VarB18;
            VarE18.Name = "E18";
            var VarD19 = LRC(C, 57d) > VarB19;
            VarD19.Name = "D19";
            var VarE19 = LRC(C, 57d) < VarB19;
            VarE19.Name = "E19";
            var VarD20 = LRC(C, 60d) > VarB20;
            VarD20.Name = "D20";
            var VarE20 = LRC(C, 60d) < VarB20;
            VarE20.Name = "E20";

            // Ak is 1 when Dk was true more recently than Ek, and 0 otherwise. For example, if D7
            // was last true 3 bars ago and E7 8 bars ago, then 3 < 8 and A7 is 1, even when the
            // bars in between had LRC equal to B7. The result is only ever 0 or 1, which the == 0
            // and == 1 tests below depend on.
            var VarA1 = IF(BARSSINCE(VarD1) < BARSSINCE(VarE1), 1d, 0d);
            VarA1.Name = "A1";
            var VarA2 = IF(BARSSINCE(VarD2) < BARSSINCE(VarE2), 1d, 0d);
            VarA2.Name = "A2";
            var VarA3 = IF(BARSSINCE(VarD3) < BARSSINCE(VarE3), 1d, 0d);
            VarA3.Name = "A3";
            var VarA4 = IF(BARSSINCE(VarD4) < BARSSINCE(VarE4), 1d, 0d);
            VarA4.Name = "A4";
            var VarA5 = IF(BARSSINCE(VarD5) < BARSSINCE(VarE5), 1d, 0d);
            VarA5.Name = "A5";
            var VarA6 = IF(BARSSINCE(VarD6) < BARSSINCE(VarE6), 1d, 0d);
            VarA6.Name = "A6";
            var VarA7 = IF(BARSSINCE(VarD7) < BARSSINCE(VarE7), 1d, 0d);
            VarA7.Name = "A7";
            var VarA8 = IF(BARSSINCE(VarD8) < BARSSINCE(VarE8), 1d, 0d);
            VarA8.Name = "A8";
            var VarA9 = IF(BARSSINCE(VarD9) < BARSSINCE(VarE9), 1d, 0d);
            VarA9.Name = "A9";
            var VarA10 = IF(BARSSINCE(VarD10) < BARSSINCE(VarE10), 1d, 0d);
            VarA10.Name = "A10";
            var VarA11 = IF(BARSSINCE(VarD11) < BARSSINCE(VarE11), 1d, 0d);
            VarA11.Name = "A11";
            var VarA12 = IF(BARSSINCE(VarD12) < BARSSINCE(VarE12), 1d, 0d);
            VarA12.Name = "A12";
            var VarA13 = IF(BARSSINCE(VarD13) < BARSSINCE(VarE13), 1d, 0d);
            VarA13.Name = "A13";
            var VarA14 = IF(BARSSINCE(VarD14) < BARSSINCE(VarE14), 1d, 0d);
            VarA14.Name = "A14";
            var VarA15 = IF(BARSSINCE(VarD15) < BARSSINCE(VarE15), 1d, 0d);
            VarA15.Name = "A15";
            var VarA16 = IF(BARSSINCE(VarD16) < BARSSINCE(VarE16), 1d, 0d);
            VarA16.Name = "A16";
            var VarA17 = IF(BARSSINCE(VarD17) < BARSSINCE(VarE17), 1d, 0d);
            VarA17.Name = "A17";
            var VarA18 = IF(BARSSINCE(VarD18) < BARSSINCE(VarE18), 1d, 0d);
            VarA18.Name = "A18";
            var VarA19 = IF(BARSSINCE(VarD19) < BARSSINCE(VarE19), 1d, 0d);
            VarA19.Name = "A19";
            var VarA20 = IF(BARSSINCE(VarD20) < BARSSINCE(VarE20), 1d, 0d);
            VarA20.Name = "A20";

            // Counts how many of the twenty states are 1, from 0 to 20. Mode 1 compares it with
            // the previous bar: a Total of 12 after 13 counts as a fall and colours red, while 13
            // after 13 colours blue.
            var VarTotal = VarA1 + VarA2 + VarA3 + VarA4 + VarA5 + VarA6 + VarA7 + VarA8 + VarA9 + VarA10 + VarA11 + VarA12 + VarA13 + VarA14 + VarA15 + VarA16 + VarA17 + VarA18 + VarA19 + VarA20;
            VarTotal.Name = "Total";
            VarTotal.SetAttrs("Width3,ColorBlack");
            var VarTotalA = MA(VarTotal, 5d);
            VarTotalA.Name = "TotalA";
            VarTotalA.SetAttrs("Width3,ColorRed");
            // The >= and < tests are complementary, so each bar with a defined close falls in
            // exactly one of Closeup and CloseDn; an unchanged close counts as up. In every AA
            // pair, the up bar gets a white brush and the down bar is filled with the line colour.
            var VarCloseup = CLOSE >= REF(CLOSE, 1d);
            VarCloseup.Name = "Closeup";
            var VarCloseDn = CLOSE < REF(CLOSE, 1d);
            VarCloseDn.Name = "CloseDn";

            // Mode 1 goes by the vote: it colours red when Total fell from the previous bar. Modes
            // 2 to 21 each follow one single check, so DALDARA 2 uses A1 and DALDARA 21 uses A20, and red
            // means that check is 0. At most one branch can match, because each one tests a
            // different DALDARA value. For DALDARA 0 or 22 and above, AA1 to AA4 are NaN, so no bar is
            // drawn.
            var VarAA1 = IF(DALDARA == 1d & VarTotal < REF(VarTotal, 1d) & VarCloseup, STOCK, IF(DALDARA == 2d & VarA1 == 0d & VarCloseup, STOCK, IF(DALDARA == 3d & VarA2 == 0d & VarCloseup, STOCK, IF(DALDARA == 4d & VarA3 == 0d & VarCloseup, STOCK, IF(DALDARA == 5d & VarA4 == 0d & VarCloseup, STOCK, IF(DALDARA == 6d & VarA5 == 0d & VarCloseup, STOCK, IF(DALDARA == 7d & VarA6 == 0d & VarCloseup, STOCK, IF(DALDARA == 8d & VarA7 == 0d & VarCloseup, STOCK, IF(DALDARA == 9d & VarA8 == 0d & VarCloseup, STOCK, IF(DALDARA == 10d & VarA9 == 0d & VarCloseup, STOCK, IF(DALDARA == 11d & VarA10 == 0d & VarCloseup, STOCK, IF(DALDARA == 12d & VarA11 == 0d & VarCloseup, STOCK, IF(DALDARA == 13d & VarA12 == 0d & VarCloseup, STOCK, IF(DALDARA == 14d & VarA13 == 0d & VarCloseup, STOCK, IF(DALDARA == 15d & VarA14 == 0d & VarCloseup, STOCK, IF(DALDARA == 16d & VarA15 == 0d & VarCloseup, STOCK, IF(DALDARA == 17d & VarA16 == 0d & VarCloseup, STOCK, IF(DALDARA == 18d & VarA17 == 0d & VarCloseup, STOCK, IF(DALDARA == 19d & VarA18 == 0d & VarCloseup, STOCK, IF(DALDARA == 20d & VarA19 == 0d & VarCloseup, STOCK, IF(DALDARA == 21d & VarA20 == 0d & VarCloseup, STOCK, double.NaN)))))))))))))))))))));
            // Outline only in dark red with a white body; AA2 is the same colour with a filled
            // body.
            VarAA1.Name = "AA1"; VarAA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var VarAA2 = IF(DALDARA == 1d & VarTotal < REF(VarTotal, 1d) & VarCloseDn, STOCK, IF(DALDARA == 2d & VarA1 == 0d & VarCloseDn, STOCK, IF(DALDARA == 3d & VarA2 == 0d & VarCloseDn, STOCK, IF(DALDARA == 4d & VarA3 == 0d & VarCloseDn, STOCK, IF(DALDARA == 5d & VarA4 == 0d & VarCloseDn, STOCK, IF(DALDARA == 6d & VarA5 == 0d & VarCloseDn, STOCK, IF(DALDARA == 7d & VarA6 == 0d & VarCloseDn, STOCK, IF(DALDARA == 8d & VarA7 == 0d & VarCloseDn, STOCK, IF(DALDARA == 9d & VarA8 == 0d & VarCloseDn, STOCK, IF(DALDARA == 10d & VarA9 == 0d & VarCloseDn, STOCK, IF(DALDARA == 11d & VarA10 == 0d & VarCloseDn, STOCK, IF(DALDARA == 12d & VarA11 == 0d & VarCloseDn, STOCK, IF(DALDARA == 13d & VarA12 == 0d & VarCloseDn, STOCK, IF(DALDARA == 14d & VarA13 == 0d & VarCloseDn, STOCK, IF(DALDARA == 15d & VarA14 == 0d & VarCloseDn, STOCK, IF(DALDARA == 16d & VarA15 == 0d & VarCloseDn, STOCK, IF(DALDARA == 17d & VarA16 == 0d & VarCloseDn, STOCK, IF(DALDARA == 18d & VarA17 == 0d & VarCloseDn, STOCK, IF(DALDARA == 19d & VarA18 == 0d & VarCloseDn, STOCK, IF(DALDARA == 20d & VarA19 == 0d & VarCloseDn, STOCK, IF(DALDARA == 21d & VarA20 == 0d & VarCloseDn, STOCK, double.NaN)))))))))))))))))))));
            VarAA2.Name = "AA2"; VarAA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 mirror AA1 and AA2 with the opposite test: Total at or above the
            // previous value, or the chosen state equal to 1. Because the up/down and fell/rose
            // tests each split cleanly, in modes 1 to 21 a bar with defined inputs lands in
            // exactly one of AA1 to AA4.
            var VarAA3 = IF(DALDARA == 1d & VarTotal >= REF(VarTotal, 1d) & VarCloseup, STOCK, IF(DALDARA == 2d & VarA1 == 1d & VarCloseup, STOCK, IF(DALDARA == 3d & VarA2 == 1d & VarCloseup, STOCK, IF(DALDARA == 4d & VarA3 == 1d & VarCloseup, STOCK, IF(DALDARA == 5d & VarA4 == 1d & VarCloseup, STOCK, IF(DALDARA == 6d & VarA5 == 1d & VarCloseup, STOCK, IF(DALDARA == 7d & VarA6 == 1d & VarCloseup, STOCK, IF(DALDARA == 8d & VarA7 == 1d & VarCloseup, STOCK, IF(DALDARA == 9d & VarA8 == 1d & VarCloseup, STOCK, IF(DALDARA == 10d & VarA9 == 1d & VarCloseup, STOCK, IF(DALDARA == 11d & VarA10 == 1d & VarCloseup, STOCK, IF(DALDARA == 12d & VarA11 == 1d & VarCloseup, STOCK, IF(DALDARA == 13d & VarA12 == 1d & VarCloseup, STOCK, IF(DALDARA == 14d & VarA13 == 1d & VarCloseup, STOCK, IF(DALDARA == 15d & VarA14 == 1d & VarCloseup, STOCK, IF(DALDARA == 16d & VarA15 == 1d & VarCloseup, STOCK, IF(DALDARA == 17d & VarA16 == 1d & VarCloseup, STOCK, IF(DALDARA == 18d & VarA17 == 1d & VarCloseup, STOCK, IF(DALDARA == 19d & VarA18 == 1d & VarCloseup, STOCK, IF(DALDARA == 20d & VarA19 == 1d & VarCloseup, STOCK, IF(DALDARA == 21d & VarA20 == 1d & VarCloseup, STOCK, double.NaN)))))))))))))))))))));
            VarAA3.Name = "AA3"; VarAA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var VarAA4 = IF(DALDARA == 1d & VarTotal >= REF(VarTotal, 1d) & VarCloseDn, STOCK, IF(DALDARA == 2d & VarA1 == 1d & VarCloseDn, STOCK, IF(DALDARA == 3d & VarA2 == 1d & VarCloseDn, STOCK, IF(DALDARA == 4d & VarA3 == 1d & VarCloseDn, STOCK, IF(DALDARA == 5d & VarA4 == 1d & VarCloseDn, STOCK, IF(DALDARA == 6d & VarA5 == 1d & VarCloseDn, STOCK, IF(DALDARA == 7d & VarA6 == 1d & VarCloseDn, STOCK, IF(DALDARA == 8d & VarA7 == 1d & VarCloseDn, STOCK, IF(DALDARA == 9d & VarA8 == 1d & VarCloseDn, STOCK, IF(DALDARA == 10d & VarA9 == 1d & VarCloseDn, STOCK, IF(DALDARA == 11d & VarA10 == 1d & VarCloseDn, STOCK, IF(DALDARA == 12d & VarA11 == 1d & VarCloseDn, STOCK, IF(DALDARA == 13d & VarA12 == 1d & VarCloseDn, STOCK, IF(DALDARA == 14d & VarA13 == 1d & VarCloseDn, STOCK, IF(DALDARA == 15d & VarA14 == 1d & VarCloseDn, STOCK, IF(DALDARA == 16d & VarA15 == 1d & VarCloseDn, STOCK, IF(DALDARA == 17d & VarA16 == 1d & VarCloseDn, STOCK, IF(DALDARA == 18d & VarA17 == 1d & VarCloseDn, STOCK, IF(DALDARA == 19d & VarA18 == 1d & VarCloseDn, STOCK, IF(DALDARA == 20d & VarA19 == 1d & VarCloseDn, STOCK, IF(DALDARA == 21d & VarA20 == 1d & VarCloseDn, STOCK, double.NaN)))))))))))))))))))));
            VarAA4.Name = "AA4"; VarAA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 colours by where the close sits against the two DD values. Red means the
            // close is below both, blue means it is at or above both, and gold means it is
            // between them (or on the lower line).
            var VarAA5 = IF(DALDARA == 22d & CLOSE < VarPLmn & VarCloseup, STOCK, double.NaN);
            VarAA5.Name = "AA5"; VarAA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var VarAA6 = IF(DALDARA == 22d & CLOSE < VarPLmn & VarCloseDn, STOCK, double.NaN);
            VarAA6.Name = "AA6"; VarAA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var VarAA7 = IF(DALDARA == 22d & CLOSE >= VarPLmx & VarCloseup, STOCK, double.NaN);
            VarAA7.Name = "AA7"; VarAA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var VarAA8 = IF(DALDARA == 22d & CLOSE >= VarPLmx & VarCloseDn, STOCK, double.NaN);
            VarAA8.Name = "AA8"; VarAA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. Mode 23 has the same rule at MnTK.
            var VarAA9 = IF(DALDARA == 22d & CLOSE >= VarPLmn & CLOSE < VarPLmx & VarCloseup, STOCK, double.NaN);
            VarAA9.Name = "AA9"; VarAA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var VarAA10 = IF(DALDARA == 22d & CLOSE >= VarPLmn & CLOSE < VarPLmx & VarCloseDn, STOCK, double.NaN);
            VarAA10.Name = "AA10"; VarAA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three-way split on MnTK and MxTK. For example, Tenkan 105 and
            // Kijun 103 make a close of 104 gold and 106 blue. When the two lines are equal, no
            // bar is gold.
            var VarAA11 = IF(DALDARA == 23d & CLOSE < VarMnTK & VarCloseup, STOCK, double.NaN);
            VarAA11.Name = "AA11"; VarAA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var VarAA12 = IF(DALDARA == 23d & CLOSE < VarMnTK & VarCloseDn, STOCK, double.NaN);
            VarAA12.Name = "AA12"; VarAA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var VarAA13 = IF(DALDARA == 23d & CLOSE >= VarMxTK & VarCloseup, STOCK, double.NaN);
            VarAA13.Name = "AA13"; VarAA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var VarAA14 = IF(DALDARA == 23d & CLOSE >= VarMxTK & VarCloseDn, STOCK, double.NaN);
            VarAA14.Name = "AA14"; VarAA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var VarAA15 = IF(DALDARA == 23d & CLOSE >= VarMnTK & CLOSE < VarMxTK & VarCloseup, STOCK, double.NaN);
            VarAA15.Name = "AA15"; VarAA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var VarAA16 = IF(DALDARA == 23d & CLOSE >= VarMnTK & CLOSE < VarMxTK & VarCloseDn, STOCK, double.NaN);
            VarAA16.Name = "AA16"; VarAA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All sixteen AA series get the same false setting as the line series above.
            SETTEXTVISIBLE(VarAA1, false);
            SETTEXTVISIBLE(VarAA2, false);
            SETTEXTVISIBLE(VarAA3, false);
            SETTEXTVISIBLE(VarAA4, false);
            SETTEXTVISIBLE(VarAA5, false);
            SETTEXTVISIBLE(VarAA6, false);
            SETTEXTVISIBLE(VarAA7, false);
            SETTEXTVISIBLE(VarAA8, false);
            SETTEXTVISIBLE(VarAA9, false);
            SETTEXTVISIBLE(VarAA10, false);
            SETTEXTVISIBLE(VarAA11, false);
            SETTEXTVISIBLE(VarAA12, false);
            SETTEXTVISIBLE(VarAA13, false);
            SETTEXTVISIBLE(VarAA14, false);
            SETTEXTVISIBLE(VarAA15, false);
            SETTEXTVISIBLE(VarAA16, false);

            #region Return
            // Returns 37 series: the five band lines, the five Ichimoku lines, the six Ichimoku
            // fills, DD, DD1, WD, the two DD fills and AA1 to AA16. The filter, check, state and
            // Total series, and the min/max helpers, feed the conditions only and are not in the
            // package.
            return new FormulaPackage(new FormulaData[] {VarMID,VarHL,VarLL,VarHL2,VarLL2,VarTenkan,VarKijun,VarChikou,VarSenkouA,VarSenkouB,VarJ,VarK,VarL,VarM,VarN,VarO,VarDD,VarDD1,VarWD,VarPD,VarQD,VarAA1,VarAA2,VarAA3,VarAA4,VarAA5,VarAA6,VarAA7,VarAA8,VarAA9,VarAA10,VarAA11,VarAA12,VarAA13,VarAA14,VarAA15,VarAA16}, "");
            #endregion

        }

        public override string LongName
        {
            // Fixed display name, independent of the parameter values.
            get { return "Clouds"; }
        }

        public override string Description
        {
            // Empty description.
            get { return ""; }
        }
	#endregion

    }
}

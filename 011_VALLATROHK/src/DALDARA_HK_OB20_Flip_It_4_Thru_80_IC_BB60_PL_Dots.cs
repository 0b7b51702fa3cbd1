/*
 * Computes a price-chart overlay from the bar data supplied to Run: bands around a lagged average
 * of typical price, Ichimoku-style Tenkan/Kijun/Senkou lines with shaded regions, a short
 * lagged-average ribbon, and sixteen bar-colouring series. The constructor registers seven
 * parameters, and the host is expected to set the matching public fields before Run is called. Run
 * assigns DataProvider first, because every later H, L, C, HIGH, LOW, CLOSE and STOCK read comes
 * from it. It builds each series as a whole-array FormulaData expression, names and styles it, and
 * returns them in one FormulaPackage. The DALDARA field selects which group of the AA1..AA16
 * series holds bars; the others are NaN on every bar.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Flip_It_4_Thru_80_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window length for the MID average and for the population standard deviation that sets
        /// the band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the standard deviation for the inner HL/LL band.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on the standard deviation for the outer HL2/LL2 band.
        /// </summary>
        public double P2;
        /// <summary>
        /// Look-back for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for the Kijun midpoint; also the forward shift of both Senkou lines and of
        /// Chikou, and half the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero replaces Chikou with NaN on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring mode. Mode 1 tracks the count of averages the close is above.
        /// Mode n from 2 to 21 uses the single test a(n-1). For example, DALDARA = 5 uses a4, the
        /// 16-bar high average. Mode 22 uses the DD/DD1 lines and mode 23 the Tenkan/Kijun lines.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each parameter as name, default, lower bound, upper bound. For example, BBN
        /// defaults to 60 within 10..100 and DALDARA to 2 within 0..23. The same default
        /// FormulaParamType value is passed for all seven.
        /// </summary>
        public DALDARA_HK_OB20_Flip_It_4_Thru_80_IC_BB60_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "", default(FormulaParamType));
            base.AddParam("P1", "1", ".8", "3", "", default(FormulaParamType));
            base.AddParam("P2", "2", "1.8", "4", "", default(FormulaParamType));
            FormulaParamType type = default(FormulaParamType);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", type);
            base.AddParam("KijunPeriod", "26", "0", "100", "", type);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", type);
            base.AddParam("DALDARA", "2", "0", "23", "", type);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            // Typical price per bar. For example, H=12, L=8, C=10 gives (12+8+10)/3 = 10.
            FormulaData typicalPrice = ((base.H + base.L) + base.C) / ((JalveVel.Edge.Scripting.FormulaData)3.0);
            // The BBN-bar average is shifted back one bar, so MID on a bar uses only the BBN bars
            // before it and not that bar itself.
            FormulaData mid = REF(MA(typicalPrice, this.BBN), 1.0);
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");
            // The band offset uses STDP of CLOSE over the current BBN-bar window, without the
            // one-bar shift applied to MID. For example, MID=100, STDP=2 and P1=1 give HL=102 and
            // LL=98; with P2=2, HL2=104 and LL2=96.
            FormulaData hl = mid + ((FormulaData)this.P1 * STDP(base.CLOSE, this.BBN));
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData ll = mid - ((FormulaData)this.P1 * STDP(base.CLOSE, this.BBN));
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");
            FormulaData hl2 = mid + ((FormulaData)this.P2 * STDP(base.CLOSE, this.BBN));
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");
            FormulaData ll2 = mid - ((FormulaData)this.P2 * STDP(base.CLOSE, this.BBN));
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");
            base.SETTEXTVISIBLE(mid, false);
            base.SETTEXTVISIBLE(hl, false);
            base.SETTEXTVISIBLE(ll, false);
            base.SETTEXTVISIBLE(hl2, false);
            base.SETTEXTVISIBLE(ll2, false);
            // Midpoint of the highest high and the lowest low over TENKANPERIOD bars. For example,
            // a high of 110 and a low of 100 give 105.
            FormulaData tenkan = (HHV(base.H, this.TENKANPERIOD) + LLV(base.L, this.TENKANPERIOD)) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            FormulaData kijun = (HHV(base.H, this.KIJUNPERIOD) + LLV(base.L, this.KIJUNPERIOD)) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // The Chikou_Plt flag is a scalar turned into a series, so the IF picks the same
            // branch on every bar. The negative KIJUNPERIOD offset reads the close from
            // KIJUNPERIOD bars ahead, so each close is plotted that many bars to the left.
            FormulaData chikou = IF((FormulaData)(this.CHIKOU_PLT == 0.0), (FormulaData)double.NaN, REF(base.C, -this.KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            FormulaData[] minTKArgs = new FormulaData[] {tenkan, kijun};
            // Lower and upper of Tenkan and Kijun per bar. They bound the above-cloud and
            // below-cloud fills and the mode 23 colouring zones.
            FormulaData mnTK = MIN(minTKArgs);
            mnTK.Name = "MnTK";
            FormulaData[] maxTKArgs = new FormulaData[] {tenkan, kijun};
            FormulaData mxTK = MAX(maxTKArgs);
            mxTK.Name = "MxTK";
            (tenkan >= kijun).Name = "BLTK";
            (tenkan < kijun).Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier. With the
            // defaults, each bar shows the value computed 26 bars before it.
            FormulaData senkouA = REF((tenkan + kijun) / ((JalveVel.Edge.Scripting.FormulaData)2.0), this.KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // SenkouB uses a high/low window twice KIJUNPERIOD long (52 bars by default) and is
            // shifted by the same KIJUNPERIOD as SenkouA, so the two lines stay aligned.
            FormulaData senkouB = REF((HHV(base.H, (2.0 * this.KIJUNPERIOD)) + LLV(base.L, (2.0 * this.KIJUNPERIOD))) / ((JalveVel.Edge.Scripting.FormulaData)2.0), this.KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            FormulaData[] minSABArgs = new FormulaData[] {senkouA, senkouB};
            // Lower and upper of the two Senkou lines per bar, used as the cloud edges by the
            // fills below.
            FormulaData mnSAB = MIN(minSABArgs);
            mnSAB.Name = "MnSAB";
            FormulaData[] maxSABArgs = new FormulaData[] {senkouA, senkouB};
            FormulaData mxSAB = MAX(maxSABArgs);
            mxSAB.Name = "MxSAB";
            (senkouA >= senkouB).Name = "BLSAB";
            (senkouA < senkouB).Name = "BRSAB";
            // Shades between MnTK and MxSAB only where both Tenkan and Kijun sit above the whole
            // cloud. The next fill is the mirror case, where both sit below it.
            FormulaData aboveCloudFill = base.FILLRGN(mnTK > mxSAB, mnTK, mxSAB);
            aboveCloudFill.SetAttrs("Brush#307FFF00");
            FormulaData belowCloudFill  = base.FILLRGN(mxTK < mnSAB, mxTK, mnSAB);
            belowCloudFill.SetAttrs("Brush#30F4A460");
            // Both Senkou fills span the same two lines, and the strict conditions pick the
            // colour. On bars where SenkouA equals SenkouB, neither fill is drawn.
            FormulaData senkouAFill = base.FILLRGN(senkouA > senkouB, senkouA, senkouB);
            senkouAFill.SetAttrs("Brush#300000FF");
            FormulaData senkouBFill = base.FILLRGN(senkouB > senkouA, senkouA, senkouB);
            senkouBFill.SetAttrs("Brush#30FF0000");
            // The same pattern as the Senkou fills, applied to Tenkan against Kijun.
            FormulaData tenkanFill = base.FILLRGN(tenkan > kijun, tenkan, kijun);
            tenkanFill.SetAttrs("Brush#3500FFFF");
            FormulaData kijunFill = base.FILLRGN(kijun > tenkan, tenkan, kijun);
            kijunFill.SetAttrs("Brush#30FF00FF");
            base.SETTEXTVISIBLE(tenkan, false);
            base.SETTEXTVISIBLE(kijun, false);
            base.SETTEXTVISIBLE(chikou, false);
            base.SETTEXTVISIBLE(senkouA, false);
            base.SETTEXTVISIBLE(senkouB, false);
            // A three-bar average of typical price shifted back one bar. For example, typical
            // prices of 9, 10 and 11 on the three bars before the current one give DD=10.
            FormulaData dd = REF(MA(typicalPrice, (double) 3.0), 1.0);
            dd.Name = "DD";
            dd.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar later, so it trails the three-bar average by two bars in total.
            FormulaData dd1 = REF(dd, 1.0);
            dd1.Name = "DD1";
            dd1.SetAttrs("Width2,ColorDarkGreen");
            // A fifteen-bar average of typical price, also shifted back one bar.
            FormulaData wd = REF(MA(typicalPrice, (double) 15.0), 1.0);
            wd.Name = "WD";
            wd.SetAttrs("Width3,ColorRed");
            FormulaData[] plMaxArgs = new FormulaData[] {dd, dd1};
            // PLmx and PLmn are the upper and lower of DD and DD1. They set the mode 22 zones.
            FormulaData plMax = MAX(plMaxArgs);
            plMax.Name = "PLmx";
            FormulaData[] plMinArgs = new FormulaData[] {dd, dd1};
            FormulaData plMin = MIN(plMinArgs);
            plMin.Name = "PLmn";
            base.SETTEXTVISIBLE(dd, false);
            base.SETTEXTVISIBLE(dd1, false);
            base.SETTEXTVISIBLE(wd, false);
            // The fill colour depends on whether DD is rising or falling against DD1. On bars
            // where they are equal, neither fill is drawn.
            FormulaData plUpFill = base.FILLRGN(dd > dd1, dd, dd1);
            plUpFill.SetAttrs("Brush#5000FF00");
            FormulaData plDownFill = base.FILLRGN(dd < dd1, dd, dd1);
            plDownFill.SetAttrs("Brush#80008000");
            // D1 through D20 are simple averages of the high over windows of 4, 8, ... 80 bars
            // (window 4k for Dk). E1..E20 are the matching low averages, and F1..F20 are the
            // midpoints of each D/E pair.
            FormulaData d1 = SUM(base.HIGH, 4.0) / ((JalveVel.Edge.Scripting.FormulaData)4.0);
            d1.Name = "D1";
            FormulaData e1 = SUM(base.LOW, 4.0) / ((JalveVel.Edge.Scripting.FormulaData)4.0);
            e1.Name = "E1";
            FormulaData f1 = (d1 + e1) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f1.Name = "F1";
            FormulaData d2 = SUM(base.HIGH, 8.0) / ((JalveVel.Edge.Scripting.FormulaData)8.0);
            d2.Name = "D2";
            FormulaData e2 = SUM(base.LOW, 8.0) / ((JalveVel.Edge.Scripting.FormulaData)8.0);
            e2.Name = "E2";
            FormulaData f2 = (d2 + e2) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f2.Name = "F2";
            FormulaData d3 = SUM(base.HIGH, 12.0) / ((JalveVel.Edge.Scripting.FormulaData)12.0);
            d3.Name = "D3";
            FormulaData e3 = SUM(base.LOW, 12.0) / ((JalveVel.Edge.Scripting.FormulaData)12.0);
            e3.Name = "E3";
            FormulaData f3 = (d3 + e3) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f3.Name = "F3";
            FormulaData d4 = SUM(base.HIGH, 16.0) / ((JalveVel.Edge.Scripting.FormulaData)16.0);
            d4.Name = "D4";
            FormulaData e4 = SUM(base.LOW, 16.0) / ((JalveVel.Edge.Scripting.FormulaData)16.0);
            e4.Name = "E4";
            FormulaData f4 = (d4 + e4) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f4.Name = "F4";
            FormulaData d5 = SUM(base.HIGH, 20.0) / ((JalveVel.Edge.Scripting.FormulaData)20.0);
            d5.Name = "D5";
            FormulaData e5 = SUM(base.LOW, 20.0) / ((JalveVel.Edge.Scripting.FormulaData)20.0);
            e5.Name = "E5";
            FormulaData f5 = (d5 + e5) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f5.Name = "F5";
            FormulaData d6 = SUM(base.HIGH, 24.0) / ((JalveVel.Edge.Scripting.FormulaData)24.0);
            d6.Name = "D6";
            FormulaData e6 = SUM(base.LOW, 24.0) / ((JalveVel.Edge.Scripting.FormulaData)24.0);
            e6.Name = "E6";
            FormulaData f6 = (d6 + e6) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f6.Name = "F6";
            FormulaData d7 = SUM(base.HIGH, 28.0) / ((JalveVel.Edge.Scripting.FormulaData)28.0);
            d7.Name = "D7";
            FormulaData e7 = SUM(base.LOW, 28.0) / ((JalveVel.Edge.Scripting.FormulaData)28.0);
            e7.Name = "E7";
            FormulaData f7 = (d7 + e7) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f7.Name = "F7";
            FormulaData d8 = SUM(base.HIGH, 32.0) / ((JalveVel.Edge.Scripting.FormulaData)32.0);
            d8.Name = "D8";
            FormulaData e8 = SUM(base.LOW, 32.0) / ((JalveVel.Edge.Scripting.FormulaData)32.0);
            e8.Name = "E8";
            FormulaData f8 = (d8 + e8) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f8.Name = "F8";
            FormulaData d9 = SUM(base.HIGH, 36.0) / ((JalveVel.Edge.Scripting.FormulaData)36.0);
            d9.Name = "D9";
            FormulaData e9 = SUM(base.LOW, 36.0) / ((JalveVel.Edge.Scripting.FormulaData)36.0);
            e9.Name = "E9";
            FormulaData f9 = (d9 + e9) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f9.Name = "F9";
            FormulaData d10 = SUM(base.HIGH, 40.0) / ((JalveVel.Edge.Scripting.FormulaData)40.0);
            d10.Name = "D10";
            FormulaData e10 = SUM(base.LOW, 40.0) / ((JalveVel.Edge.Scripting.FormulaData)40.0);
            e10.Name = "E10";
            FormulaData f10 = (d10 + e10) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f10.Name = "F10";
            FormulaData d11 = SUM(base.HIGH, 44.0) / ((JalveVel.Edge.Scripting.FormulaData)44.0);
            d11.Name = "D11";
            FormulaData e11 = SUM(base.LOW, 44.0) / ((JalveVel.Edge.Scripting.FormulaData)44.0);
            e11.Name = "E11";
            FormulaData f11 = (d11 + e11) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f11.Name = "F11";
            FormulaData d12 = SUM(base.HIGH, 48.0) / ((JalveVel.Edge.Scripting.FormulaData)48.0);
            d12.Name = "D12";
            FormulaData e12 = SUM(base.LOW, 48.0) / ((JalveVel.Edge.Scripting.FormulaData)48.0);
            e12.Name = "E12";
            FormulaData f12 = (d12 + e12) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f12.Name = "F12";
            FormulaData d13 = SUM(base.HIGH, 52.0) / ((JalveVel.Edge.Scripting.FormulaData)52.0);
            d13.Name = "D13";
            FormulaData e13 = SUM(base.LOW, 52.0) / ((JalveVel.Edge.Scripting.FormulaData)52.0);
            e13.Name = "E13";
            FormulaData f13 = (d13 + e13) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f13.Name = "F13";
            FormulaData d14 = SUM(base.HIGH, 56.0) / ((JalveVel.Edge.Scripting.FormulaData)56.0);
            d14.Name = "D14";
            FormulaData e14 = SUM(base.LOW, 56.0) / ((JalveVel.Edge.Scripting.FormulaData)56.0);
            e14.Name = "E14";
            FormulaData f14 = (d14 + e14) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f14.Name = "F14";
            FormulaData d15 = SUM(base.HIGH, 60.0) / ((JalveVel.Edge.Scripting.FormulaData)60.0);
            d15.Name = "D15";
            FormulaData e15 = SUM(base.LOW, 60.0) / ((JalveVel.Edge.Scripting.FormulaData)60.0);
            e15.Name = "E15";
            FormulaData f15 = (d15 + e15) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f15.Name = "F15";
            FormulaData d16 = SUM(base.HIGH, 64.0) / ((JalveVel.Edge.Scripting.FormulaData)64.0);
            d16.Name = "D16";
            FormulaData e16 = SUM(base.LOW, 64.0) / ((JalveVel.Edge.Scripting.FormulaData)64.0);
            e16.Name = "E16";
            FormulaData f16 = (d16 + e16) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f16.Name = "F16";
            FormulaData d17 = SUM(base.HIGH, 68.0) / ((JalveVel.Edge.Scripting.FormulaData)68.0);
            d17.Name = "D17";
            FormulaData e17 = SUM(base.LOW, 68.0) / ((JalveVel.Edge.Scripting.FormulaData)68.0);
            e17.Name = "E17";
            FormulaData f17 = (d17 + e17) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f17.Name = "F17";
            FormulaData d18 = SUM(base.HIGH, 72.0) / ((JalveVel.Edge.Scripting.FormulaData)72.0);
            d18.Name = "D18";
            FormulaData e18 = SUM(base.LOW, 72.0) / ((JalveVel.Edge.Scripting.FormulaData)72.0);
            e18.Name = "E18";
            FormulaData f18 = (d18 + e18) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f18.Name = "F18";
            FormulaData d19 = SUM(base.HIGH, 76.0) / ((JalveVel.Edge.Scripting.FormulaData)76.0);
            d19.Name = "D19";
            FormulaData e19 = SUM(base.LOW, 76.0) / ((JalveVel.Edge.Scripting.FormulaData)76.0);
            e19.Name = "E19";
            FormulaData f19 = (d19 + e19) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f19.Name = "F19";
            FormulaData d20 = SUM(base.HIGH, 80.0) / ((JalveVel.Edge.Scripting.FormulaData)80.0);
            d20.Name = "D20";
            FormulaData e20 = SUM(base.LOW, 80.0) / ((JalveVel.Edge.Scripting.FormulaData)80.0);
            e20.Name = "E20";
            FormulaData f20 = (d20 + e20) / ((JalveVel.Edge.Scripting.FormulaData)2.0);
            f20.Name = "F20";
            // Ak is 1 when the close is strictly above the 4k-bar high average Dk, and 0
            // otherwise. A close exactly equal to Dk gives 0.
            FormulaData a1 = IF(d1 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a1.Name = "A1";
            FormulaData a2 = IF(d2 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a2.Name = "A2";
            FormulaData a3 = IF(d3 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a3.Name = "A3";
            FormulaData a4 = IF(d4 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a4.Name = "A4";
            FormulaData a5 = IF(d5 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a5.Name = "A5";
            FormulaData a6 = IF(d6 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a6.Name = "A6";
            FormulaData a7 = IF(d7 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a7.Name = "A7";
            FormulaData a8 = IF(d8 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a8.Name = "A8";
            FormulaData a9 = IF(d9 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a9.Name = "A9";
            FormulaData a10 = IF(d10 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a10.Name = "A10";
            FormulaData a11 = IF(d11 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a11.Name = "A11";
            FormulaData a12 = IF(d12 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a12.Name = "A12";
            FormulaData a13 = IF(d13 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a13.Name = "A13";
            FormulaData a14 = IF(d14 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a14.Name = "A14";
            FormulaData a15 = IF(d15 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a15.Name = "A15";
            FormulaData a16 = IF(d16 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a16.Name = "A16";
            FormulaData a17 = IF(d17 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a17.Name = "A17";
            FormulaData a18 = IF(d18 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a18.Name = "A18";
            FormulaData a19 = IF(d19 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a19.Name = "A19";
            FormulaData a20 = IF(d20 < base.CLOSE, (FormulaData)1.0, (FormulaData)0.0);
            a20.Name = "A20";
            // Counts, from 0 to 20, how many of the twenty high averages the close is above. For
            // example, a close above only D1, D2 and D3 gives Total = 3.
            FormulaData total = ((((((((((((((((((((a1 + a2) + a3) + a4) + a5) + a6) + a7) + a8) + a9) + a10) + a11) + a12) + a13) + a14) + a15) + a16) + a17) + a18) + a19) + a20));
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            // A five-bar simple average of Total.
            FormulaData totalA = MA(total, 5.0);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up, because the test is >=. CloseDn uses the strict
            // opposite, so on any bar at most one of the two holds.
            FormulaData closeUp = base.CLOSE >= REF(base.CLOSE, 1.0);
            closeUp.Name = "Closeup";
            FormulaData closeDown = base.CLOSE < REF(base.CLOSE, 1.0);
            closeDown.Name = "CloseDn";
            // The nested IF tests the mode flags in order, and DALDARA is one scalar, so at most
            // one branch can pass. A DALDARA of 0, above 23, or not a whole number matches no
            // branch, and AA1..AA16 are then NaN everywhere. AA1 receives the bar's STOCK value on
            // up-close bars where the chosen test is negative: Total fell against the previous bar
            // in mode 1, or A(n-1)=0 in mode n. For example, in mode 1 with Total going from 7 to
            // 5 and the close from 100 to 101, the bar lands in AA1.
            FormulaData aa1 = IF((FormulaData)(this.DALDARA == 1.0) & (total < REF(total, 1.0)) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 2.0) & (a1 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 3.0) & (a2 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 4.0) & (a3 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 5.0) & (a4 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 6.0) & (a5 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 7.0) & (a6 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 8.0) & (a7 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 9.0) & (a8 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 10.0) & (a9 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 11.0) & (a10 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 12.0) & (a11 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 13.0) & (a12 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 14.0) & (a13 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 15.0) & (a14 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 16.0) & (a15 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 17.0) & (a16 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 18.0) & (a17 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 19.0) & (a18 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 20.0) & (a19 == (FormulaData)0.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 21.0) & (a20 == (FormulaData)0.0) & closeUp, base.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            aa1.Name = "AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 uses the same negative test as AA1 but on down-close bars, drawn with a filled
            // dark red brush.
            FormulaData aa2 = IF((FormulaData)(this.DALDARA == 1.0) & (total < REF(total, 1.0)) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 2.0) & (a1 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 3.0) & (a2 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 4.0) & (a3 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 5.0) & (a4 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 6.0) & (a5 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 7.0) & (a6 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 8.0) & (a7 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 9.0) & (a8 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 10.0) & (a9 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 11.0) & (a10 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 12.0) & (a11 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 13.0) & (a12 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 14.0) & (a13 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 15.0) & (a14 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 16.0) & (a15 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 17.0) & (a16 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 18.0) & (a17 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 19.0) & (a18 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 20.0) & (a19 == (FormulaData)0.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 21.0) & (a20 == (FormulaData)0.0) & closeDown, base.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 is the positive case: Total at or above the previous bar in mode 1, or A(n-1)=1
            // in modes 2..21, on up-close bars. The test value (0 against 1, or < against >=) and
            // the close direction (>= against <) are each complementary, so AA1..AA4 never hold
            // the same bar twice within one mode.
            FormulaData aa3 = IF((FormulaData)(this.DALDARA == 1.0) & (total >= REF(total, 1.0)) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 2.0) & (a1 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 3.0) & (a2 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 4.0) & (a3 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 5.0) & (a4 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 6.0) & (a5 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 7.0) & (a6 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 8.0) & (a7 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 9.0) & (a8 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 10.0) & (a9 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 11.0) & (a10 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 12.0) & (a11 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 13.0) & (a12 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 14.0) & (a13 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 15.0) & (a14 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 16.0) & (a15 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 17.0) & (a16 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 18.0) & (a17 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 19.0) & (a18 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 20.0) & (a19 == (FormulaData)1.0) & closeUp, base.STOCK, IF((FormulaData)(this.DALDARA == 21.0) & (a20 == (FormulaData)1.0) & closeUp, base.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 uses the same positive test as AA3 but on down-close bars, drawn with a filled
            // blue brush.
            FormulaData aa4 = IF((FormulaData)(this.DALDARA == 1.0) & (total >= REF(total, 1.0)) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 2.0) & (a1 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 3.0) & (a2 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 4.0) & (a3 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 5.0) & (a4 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 6.0) & (a5 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 7.0) & (a6 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 8.0) & (a7 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 9.0) & (a8 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 10.0) & (a9 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 11.0) & (a10 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 12.0) & (a11 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 13.0) & (a12 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 14.0) & (a13 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 15.0) & (a14 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 16.0) & (a15 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 17.0) & (a16 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 18.0) & (a17 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 19.0) & (a18 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 20.0) & (a19 == (FormulaData)1.0) & closeDown, base.STOCK, IF((FormulaData)(this.DALDARA == 21.0) & (a20 == (FormulaData)1.0) & closeDown, base.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // In mode 22, the red zone is a close strictly below PLmn. Together with the gold and
            // blue zones, this splits every price into exactly one zone, because PLmn is never
            // above PLmx. For example, DD=10 and DD1=12 make the zones below 10, from 10 up to 12,
            // and 12 or above; a close of 9.5 is red and 11 is gold.
            FormulaData aa5 = IF((FormulaData)(this.DALDARA == 22.0) & (base.CLOSE < plMin) & closeUp, base.STOCK, (FormulaData) double.NaN);
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa6 = IF((FormulaData)(this.DALDARA == 22.0) & (base.CLOSE < plMin) & closeDown, base.STOCK, (FormulaData) double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close at or above PLmx is blue. When DD equals DD1 the two edges coincide, so a
            // close equal to them lands here. A close exactly on PLmn, below PLmx, is gold.
            FormulaData aa7 = IF((FormulaData)(this.DALDARA == 22.0) & (base.CLOSE >= plMax) & closeUp, base.STOCK, (FormulaData) double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa8 = IF((FormulaData)(this.DALDARA == 22.0) & (base.CLOSE >= plMax) & closeDown, base.STOCK, (FormulaData) double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The same zone rules apply to mode 23 below with MnTK and MxTK in place of PLmn and
            // PLmx.
            FormulaData aa9 = IF((FormulaData)(this.DALDARA == 22.0) & (base.CLOSE >= plMin) & (base.CLOSE < plMax) & closeUp, base.STOCK, (FormulaData) double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa10 = IF((FormulaData)(this.DALDARA == 22.0) & (base.CLOSE >= plMin) & (base.CLOSE < plMax) & closeDown, base.STOCK, (FormulaData) double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // In mode 23, MnTK and MxTK are the lower and upper of Tenkan and Kijun. For example,
            // Tenkan=105 and Kijun=108 put a close of 104 in red, 106 in gold and 108 in blue.
            FormulaData aa11 = IF((FormulaData)(this.DALDARA == 23.0) & (base.CLOSE < mnTK) & closeUp, base.STOCK, (FormulaData) double.NaN);
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa12 = IF((FormulaData)(this.DALDARA == 23.0) & (base.CLOSE < mnTK) & closeDown, base.STOCK, (FormulaData) double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa13 = IF((FormulaData)(this.DALDARA == 23.0) & (base.CLOSE >= mxTK) & closeUp, base.STOCK, (FormulaData) double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa14 = IF((FormulaData)(this.DALDARA == 23.0) & (base.CLOSE >= mxTK) & closeDown, base.STOCK, (FormulaData) double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa15 = IF((FormulaData)(this.DALDARA == 23.0) & (base.CLOSE >= mnTK) & (base.CLOSE < mxTK) & closeUp, base.STOCK, (FormulaData) double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa16 = IF((FormulaData)(this.DALDARA == 23.0) & (base.CLOSE >= mnTK) & (base.CLOSE < mxTK) & closeDown, base.STOCK, (FormulaData) double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Turns off text display for all sixteen colouring series.
            base.SETTEXTVISIBLE(aa1, false);
            base.SETTEXTVISIBLE(aa2, false);
            base.SETTEXTVISIBLE(aa3, false);
            base.SETTEXTVISIBLE(aa4, false);
            base.SETTEXTVISIBLE(aa5, false);
            base.SETTEXTVISIBLE(aa6, false);
            base.SETTEXTVISIBLE(aa7, false);
            base.SETTEXTVISIBLE(aa8, false);
            base.SETTEXTVISIBLE(aa9, false);
            base.SETTEXTVISIBLE(aa10, false);
            base.SETTEXTVISIBLE(aa11, false);
            base.SETTEXTVISIBLE(aa12, false);
            base.SETTEXTVISIBLE(aa13, false);
            base.SETTEXTVISIBLE(aa14, false);
            base.SETTEXTVISIBLE(aa15, false);
            base.SETTEXTVISIBLE(aa16, false);
            // The package order is the array order: the band lines, then the Ichimoku lines and
            // fills, then DD, DD1, WD and their fills, then AA1..AA16. Each AA series carries
            // STOCK only on the bars its condition selects and NaN elsewhere.
            return new FormulaPackage(new FormulaData[] { mid, hl, ll, hl2, ll2, tenkan, kijun, chikou, senkouA, senkouB, aboveCloudFill, belowCloudFill, senkouAFill, senkouBFill, tenkanFill, kijunFill, dd, dd1, wd, plUpFill, plDownFill, 

                aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16
            }, "");
        }

        /// <summary>
        /// The display name reported for this formula.
        /// </summary>
        public override string LongName =>
            "Clouds";

        /// <summary>
        /// The description is the empty string.
        /// </summary>
        public override string Description =>
            "";
    }
}

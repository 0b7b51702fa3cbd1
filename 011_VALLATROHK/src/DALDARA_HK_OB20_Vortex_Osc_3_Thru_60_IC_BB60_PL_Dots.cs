/*
 * Builds a price-chart overlay from the loaded bars. It draws Bollinger-style bands around a
 * lagged typical-price average, Tenkan and Kijun lines with a shifted Senkou cloud and shaded
 * regions, short pivot lines, and price bars that are coloured by rule. The bar colours come from
 * twenty vortex-style oscillators over windows of 3, 6, … 60 bars: each is reduced to a 0/1 flag,
 * and the flags are summed into Total. Run builds every series as a whole-series expression in one
 * pass, so later series read earlier ones directly. The DALDARA parameter chooses which flag,
 * which Total change, or which band decides each bar's colour.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator: DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_IC_BB60_PL_Dots
    ///
    /// Clouds indicator
    ///
    /// Parameters:
    ///   input:BBN(60, 10,100);
    ///   input:P1(1,.8,3);
    ///   input:P2(2,1.8,4);
    ///   input:TenkanPeriod(9,0,100);
    ///   input:KijunPeriod(26,0,100);
    ///   input:Chikou_Plt(0,0,1);
    ///   input:DALDARA(2,0,23);
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        //---------------------------------------------------------------
        // Parameters
        //---------------------------------------------------------------
        public double BBN;            // BB Period
        /// <summary>
        /// P1 and P2 both scale the same STDP term in Run. Their ranges overlap (0.8..3 and
        /// 1.8..4), so nothing stops P1 from exceeding P2. In that case HL/LL lie outside HL2/LL2.
        /// </summary>
        public double P1;             // Inner band multiplier
        public double P2;             // Outer band multiplier
        /// <summary>
        /// TENKANPERIOD is used only as the HHV/LLV window for TENKAN. Through TENKAN it also feeds
        /// MnTK, MxTK, the Senkou A midpoint and the fills that depend on them.
        /// </summary>
        public double TENKANPERIOD;   // TENKAN period
        /// <summary>
        /// KIJUNPERIOD has three roles in Run. It is the KIJUN window, it is the forward shift for
        /// both Senkou lines and the negative shift for Chikou, and doubled it gives the Senkou B
        /// window (26 gives 52).
        /// </summary>
        public double KIJUNPERIOD;    // KIJUN period
        /// <summary>
        /// Compared with exactly 0 in Run. The default 0 makes Chikou NaN on every bar, and any
        /// other value in the allowed 0..1 range plots it.
        /// </summary>
        public double CHIKOU_PLT;     // CHIKOU plot flag
        /// <summary>
        /// Compared with == against whole numbers 1 to 23 in Run. A value of 0, or any fractional
        /// value such as 2.5, matches no mode, which leaves every AA bar series NaN on every bar.
        /// </summary>
        public double DALDARA;            // Bar coloring mode (0-23)
        /// <summary>
        /// Each AddParam passes the name, then the default, minimum and maximum as strings, in the
        /// same order as the input list in the class summary. For example, BBN defaults to 60
        /// within 10..100, and DALDARA defaults to 2.
        /// </summary>
        public DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_IC_BB60_PL_Dots()
        {
            // The parameter names given here are the ones the platform exposes, and they are bound
            // to the upper-case fields. The limits (for example DALDARA 0..23) are the only range
            // checks: Run itself does not check any of the values.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Run builds every series once over the whole loaded history and returns them together.
        /// All the colouring depends on the DALDARA value at the time of the run.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the H, L, C and CLOSE data used by every
            // formula below come from this run's provider.
            DataProvider = DP;

            //---------------------------------------------------------------
            // Block 1: Bollinger-style bands around MID
            //   MID = Average((H+L+C)/3, BBN)[1]
            //   HL  = MID + P1 * StdDev(Close, BBN)
            //   LL  = MID - P1 * StdDev(Close, BBN)
            //   HL2 = MID + P2 * StdDev(Close, BBN)
            //   LL2 = MID - P2 * StdDev(Close, BBN)
            //---------------------------------------------------------------
            FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1);
            // MID is the BBN-bar mean of typical price, taken one bar back. For example, with BBN
            // 60, the value on a bar is the average of (H+L+C)/3 over the 60 bars that end at the
            // previous bar.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Only MID carries the one-bar shift; the STDP term is taken on the current bar. For
            // example, with MID 100, STDP 2.5 and P1 1, HL is 102.5 and LL is 97.5.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer pair uses P2 in the same way. With MID 100, STDP 2.5 and P2 2, HL2 is 105
            // and LL2 is 95.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //---------------------------------------------------------------
            // Block 2: TENKAN and KIJUN (each computed separately)
            //   TENKAN = (Highest(H, TENKANPERIOD) + Lowest(L, TENKANPERIOD))/2
            //   KIJUN  = (Highest(H, KIJUNPERIOD)  + Lowest(L, KIJUNPERIOD))/2
            //   CHIKOU = IFF(Chikou_Plt==0, NaN, C[KIJUNPERIOD])
            //   MnTK   = MIN(TENKAN, KIJUN)
            //   MxTK   = MAX(TENKAN, KIJUN)
            //   BLTK   = TENKAN >= KIJUN
            //   BRTK   = TENKAN < KIJUN
            // CLOUD:
            //   SenkouA = Ref((TENKAN + KIJUN) / 2, KIJUN)
            //   SenkouB = Ref((Highest(H, 2*KIJUN) + Lowest(L, 2*KIJUN)) / 2, KIJUN)
            //---------------------------------------------------------------
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            // TENKAN is the midpoint of the high-low range over TENKANPERIOD bars. For example, a
            // 9-bar highest high of 110 and lowest low of 100 give 105.
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");

            // KIJUN uses the same midpoint formula over KIJUNPERIOD bars, 26 by default. The
            // longer window makes KIJUN move more slowly than TENKAN.
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");

            // The CHIKOU_PLT == 0 test is a single bool for the whole run, so the series is either
            // all NaN or entirely the shifted close. The shift passes the negative of KIJUNPERIOD,
            // the opposite direction to the positive REF offsets used everywhere else.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair on each bar.
            // FILL5 and FILL6 compare this band with the cloud, and mode 23 colours bars against
            // it.
            FormulaData MnTK = MIN(TENKAN, KIJUN);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(TENKAN, KIJUN);
            MxTK.Name = "MxTK";

            // BLTK and BRTK split every bar by the same comparison. A bar where TENKAN equals
            // KIJUN counts in BLTK.
            FormulaData BLTK = (TENKAN >= KIJUN);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (TENKAN < KIJUN);
            BRTK.Name = "BRTK";

            // Senkou A averages TENKAN and KIJUN and shifts the result by KIJUNPERIOD bars. With
            // the defaults, that average shifted by 26 bars gives the cloud's first edge.
            FormulaData SenkouA = REF((TENKAN + KIJUN) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Senkou B takes the high-low midpoint over twice KIJUNPERIOD, 52 bars by default, and
            // shifts it by the same KIJUNPERIOD as Senkou A.
            FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the lower and upper cloud edges on each bar, whichever Senkou
            // line is on top.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Filled only where the whole Tenkan/Kijun band lies above the cloud, that is, where
            // even its lower edge exceeds the cloud's upper edge. For example, with MnTK 105 and
            // MxSAB 103, the fill spans 103 to 105.
            FormulaData FILL5 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            FILL5.SetAttrs("Brush#307FFF00");

            // This is the mirror case of FILL5. It fills where the upper edge of the Tenkan/Kijun
            // band is below the cloud's lower edge, so bars that overlap the cloud get neither
            // FILL5 nor FILL6.
            FormulaData FILL6 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            FILL6.SetAttrs("Brush#30F4A460");

            // FILL1 and FILL2 both span SenkouA to SenkouB and differ only in which line is
            // higher. On bars where the two lines are equal, both tests are false and neither
            // fills.
            FormulaData FILL1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FILL1.SetAttrs("Brush#300000FF");

            FormulaData FILL2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FILL2.SetAttrs("Brush#30FF0000");

            // FILL3 and FILL4 shade between TENKAN and KIJUN by which is higher. As with the
            // cloud, an exact tie leaves the bar unshaded.
            FormulaData FILL3 = FILLRGN((TENKAN > KIJUN), TENKAN, KIJUN);
            FILL3.SetAttrs("Brush#3500FFFF");

            FormulaData FILL4 = FILLRGN((KIJUN > TENKAN), TENKAN, KIJUN);
            FILL4.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //---------------------------------------------------------------
            // Block 3: Stacked and Pivot Lines
            //   DD  = Ref(Average((H+L+C)/3, 3), 1)
            //   DD1 = Ref(DD, 1)
            //   WD  = Ref(Average((H+L+C)/3, 15), 1)
            //   PLmx = MAX(DD, DD1)
            //   PLmn = MIN(DD, DD1)
            //   FILL11 = FILLRGN((DD>DD1), DD, DD1)
            //   FILL12 = FILLRGN((DD<DD1), DD, DD1)
            //---------------------------------------------------------------
            FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1);
            // DD is the 3-bar mean of typical price, taken one bar back, so a bar's own high, low
            // and close never enter its own DD value.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD1 is DD one bar further back, that is, the 3-bar mean ending two bars before the
            // current one. DD and DD1 together form the pivot pair.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD uses the same lagged typical-price mean as DD, but over 15 bars.
            FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn order the pivot pair on each bar. For example, DD 101 and DD1 99 give
            // PLmx 101 and PLmn 99, and mode 22 colours bars against this 99..101 band.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // FILL11 shades the pair when DD is rising and FILL12 when it is falling. A bar where
            // DD equals DD1 gets neither fill.
            FormulaData FILL11 = FILLRGN((DD > DD1), DD, DD1);
            FILL11.SetAttrs("Brush#5000FF00");

            FormulaData FILL12 = FILLRGN((DD < DD1), DD, DD1);
            FILL12.SetAttrs("Brush#80008000");

            //---------------------------------------------------------------
            // Block 4: Vortex Oscillator Lines
            //   For i = 1 to 20:
            //     trSum{i}  = Sum(ATR(1), {i*3})
            //     VtxP{i}   = IFF(trSum{i}==0, 0, Sum(|H - Ref(L,1)|, {i*3})) / trSum{i}
            //     VtxM{i}   = IFF(trSum{i}==0, 0, Sum(|L - Ref(H,1)|, {i*3})) / trSum{i}
            //     OST{i}    = VtxP{i} - VtxM{i}
            //---------------------------------------------------------------
            // We will store the final 20 "OST" results in variables OST1..OST20.

            //-- i=1
            FormulaData trSum1 = SUM(ATR(1), 3);
            // ATR(1) is the one-bar true range, so trSum is the total true range over the window.
            // The block for step i uses a window of 3·i bars, and every SUM in that block must use
            // the same window.
            trSum1.Name = "trSum1";
            // VtxP divides the summed |H − previous L| by trSum. Because C# evaluates both
            // arguments first, the division series is still built on every bar; the IF only picks
            // 0.0 where trSum is 0. For example, true ranges 2, 3 and 1 give trSum 6, and a summed
            // distance of 4.5 gives 0.75.
            FormulaData vtxP1 = IF((trSum1 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 3) / trSum1);
            vtxP1.Name = "VtxP1";
            vtxP1.SetAttrs("ColorGreen");
            // VtxM measures downward reach, using |L − previous H|, against the same trSum.
            // Continuing the example, a summed distance of 3 gives 0.5.
            FormulaData vtxM1 = IF((trSum1 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 3) / trSum1);
            vtxM1.Name = "VtxM1";
            vtxM1.SetAttrs("ColorRed");
            // OST is the gap between the two vortex lines. Continuing the example, 0.75 − 0.5
            // gives 0.25; it is positive when upward reach dominates over the 3-bar window.
            FormulaData OST1 = vtxP1 - vtxM1;
            OST1.Name = "OST1";
            OST1.SetAttrs("Colorstick");

            //-- i=2
            FormulaData trSum2 = SUM(ATR(1), 6);
            // This block repeats the i = 1 formulas with a 6-bar window. The later blocks follow
            // the same pattern, each 3 bars wider, up to 60.
            trSum2.Name = "trSum2";
            FormulaData vtxP2 = IF((trSum2 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 6) / trSum2);
            vtxP2.Name = "VtxP2";
            vtxP2.SetAttrs("ColorGreen");
            FormulaData vtxM2 = IF((trSum2 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 6) / trSum2);
            vtxM2.Name = "VtxM2";
            vtxM2.SetAttrs("ColorRed");
            FormulaData OST2 = vtxP2 - vtxM2;
            OST2.Name = "OST2";
            OST2.SetAttrs("Colorstick");

            //-- i=3
            FormulaData trSum3 = SUM(ATR(1), 9);
            trSum3.Name = "trSum3";
            FormulaData vtxP3 = IF((trSum3 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 9) / trSum3);
            vtxP3.Name = "VtxP3";
            vtxP3.SetAttrs("ColorGreen");
            FormulaData vtxM3 = IF((trSum3 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 9) / trSum3);
            vtxM3.Name = "VtxM3";
            vtxM3.SetAttrs("ColorRed");
            FormulaData OST3 = vtxP3 - vtxM3;
            OST3.Name = "OST3";
            OST3.SetAttrs("Colorstick");

            //-- i=4
            FormulaData trSum4 = SUM(ATR(1), 12);
            trSum4.Name = "trSum4";
            FormulaData vtxP4 = IF((trSum4 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 12) / trSum4);
            vtxP4.Name = "VtxP4";
            vtxP4.SetAttrs("ColorGreen");
            FormulaData vtxM4 = IF((trSum4 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 12) / trSum4);
            vtxM4.Name = "VtxM4";
            vtxM4.SetAttrs("ColorRed");
            FormulaData OST4 = vtxP4 - vtxM4;
            OST4.Name = "OST4";
            OST4.SetAttrs("Colorstick");

            //-- i=5
            FormulaData trSum5 = SUM(ATR(1), 15);
            trSum5.Name = "trSum5";
            FormulaData vtxP5 = IF((trSum5 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 15) / trSum5);
            vtxP5.Name = "VtxP5";
            vtxP5.SetAttrs("ColorGreen");
            FormulaData vtxM5 = IF((trSum5 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 15) / trSum5);
            vtxM5.Name = "VtxM5";
            vtxM5.SetAttrs("ColorRed");
            FormulaData OST5 = vtxP5 - vtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");

            //-- i=6
            FormulaData trSum6 = SUM(ATR(1), 18);
            trSum6.Name = "trSum6";
            FormulaData vtxP6 = IF((trSum6 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 18) / trSum6);
            vtxP6.Name = "VtxP6";
            vtxP6.SetAttrs("ColorGreen");
            FormulaData vtxM6 = IF((trSum6 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 18) / trSum6);
            vtxM6.Name = "VtxM6";
            vtxM6.SetAttrs("ColorRed");
            FormulaData OST6 = vtxP6 - vtxM6;
            OST6.Name = "OST6";
            OST6.SetAttrs("Colorstick");

            //-- i=7
            FormulaData trSum7 = SUM(ATR(1), 21);
            trSum7.Name = "trSum7";
            FormulaData vtxP7 = IF((trSum7 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 21) / trSum7);
            vtxP7.Name = "VtxP7";
            vtxP7.SetAttrs("ColorGreen");
            FormulaData vtxM7 = IF((trSum7 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 21) / trSum7);
            vtxM7.Name = "VtxM7";
            vtxM7.SetAttrs("ColorRed");
            FormulaData OST7 = vtxP7 - vtxM7;
            OST7.Name = "OST7";
            OST7.SetAttrs("Colorstick");

            //-- i=8
            FormulaData trSum8 = SUM(ATR(1), 24);
            trSum8.Name = "trSum8";
            FormulaData vtxP8 = IF((trSum8 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 24) / trSum8);
            vtxP8.Name = "VtxP8";
            vtxP8.SetAttrs("ColorGreen");
            FormulaData vtxM8 = IF((trSum8 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 24) / trSum8);
            vtxM8.Name = "VtxM8";
            vtxM8.SetAttrs("ColorRed");
            FormulaData OST8 = vtxP8 - vtxM8;
            OST8.Name = "OST8";
            OST8.SetAttrs("Colorstick");

            //-- i=9
            FormulaData trSum9 = SUM(ATR(1), 27);
            trSum9.Name = "trSum9";
            FormulaData vtxP9 = IF((trSum9 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 27) / trSum9);
            vtxP9.Name = "VtxP9";
            vtxP9.SetAttrs("ColorGreen");
            FormulaData vtxM9 = IF((trSum9 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 27) / trSum9);
            vtxM9.Name = "VtxM9";
            vtxM9.SetAttrs("ColorRed");
            FormulaData OST9 = vtxP9 - vtxM9;
            OST9.Name = "OST9";
            OST9.SetAttrs("Colorstick");

            //-- i=10
            FormulaData trSum10 = SUM(ATR(1), 30);
            trSum10.Name = "trSum10";
            FormulaData vtxP10 = IF((trSum10 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 30) / trSum10);
            vtxP10.Name = "VtxP10";
            vtxP10.SetAttrs("ColorGreen");
            FormulaData vtxM10 = IF((trSum10 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 30) / trSum10);
            vtxM10.Name = "VtxM10";
            vtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = vtxP10 - vtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");

            //-- i=11
            FormulaData trSum11 = SUM(ATR(1), 33);
            trSum11.Name = "trSum11";
            FormulaData vtxP11 = IF((trSum11 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 33) / trSum11);
            vtxP11.Name = "VtxP11";
            vtxP11.SetAttrs("ColorGreen");
            FormulaData vtxM11 = IF((trSum11 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 33) / trSum11);
            vtxM11.Name = "VtxM11";
            vtxM11.SetAttrs("ColorRed");
            FormulaData OST11 = vtxP11 - vtxM11;
            OST11.Name = "OST11";
            OST11.SetAttrs("Colorstick");

            //-- i=12
            FormulaData trSum12 = SUM(ATR(1), 36);
            trSum12.Name = "trSum12";
            FormulaData vtxP12 = IF((trSum12 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 36) / trSum12);
            vtxP12.Name = "VtxP12";
            vtxP12.SetAttrs("ColorGreen");
            FormulaData vtxM12 = IF((trSum12 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 36) / trSum12);
            vtxM12.Name = "VtxM12";
            vtxM12.SetAttrs("ColorRed");
            FormulaData OST12 = vtxP12 - vtxM12;
            OST12.Name = "OST12";
            OST12.SetAttrs("Colorstick");

            //-- i=13
            FormulaData trSum13 = SUM(ATR(1), 39);
            trSum13.Name = "trSum13";
            FormulaData vtxP13 = IF((trSum13 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 39) / trSum13);
            vtxP13.Name = "VtxP13";
            vtxP13.SetAttrs("ColorGreen");
            FormulaData vtxM13 = IF((trSum13 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 39) / trSum13);
            vtxM13.Name = "VtxM13";
            vtxM13.SetAttrs("ColorRed");
            FormulaData OST13 = vtxP13 - vtxM13;
            OST13.Name = "OST13";
            OST13.SetAttrs("Colorstick");

            //-- i=14
            FormulaData trSum14 = SUM(ATR(1), 42);
            trSum14.Name = "trSum14";
            FormulaData vtxP14 = IF((trSum14 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 42) / trSum14);
            vtxP14.Name = "VtxP14";
            vtxP14.SetAttrs("ColorGreen");
            FormulaData vtxM14 = IF((trSum14 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 42) / trSum14);
            vtxM14.Name = "VtxM14";
            vtxM14.SetAttrs("ColorRed");
            FormulaData OST14 = vtxP14 - vtxM14;
            OST14.Name = "OST14";
            OST14.SetAttrs("Colorstick");

            //-- i=15
            FormulaData trSum15 = SUM(ATR(1), 45);
            trSum15.Name = "trSum15";
            FormulaData vtxP15 = IF((trSum15 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 45) / trSum15);
            vtxP15.Name = "VtxP15";
            vtxP15.SetAttrs("ColorGreen");
            FormulaData vtxM15 = IF((trSum15 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 45) / trSum15);
            vtxM15.Name = "VtxM15";
            vtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = vtxP15 - vtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");

            //-- i=16
            FormulaData trSum16 = SUM(ATR(1), 48);
            trSum16.Name = "trSum16";
            FormulaData vtxP16 = IF((trSum16 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 48) / trSum16);
            vtxP16.Name = "VtxP16";
            vtxP16.SetAttrs("ColorGreen");
            FormulaData vtxM16 = IF((trSum16 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 48) / trSum16);
            vtxM16.Name = "VtxM16";
            vtxM16.SetAttrs("ColorRed");
            FormulaData OST16 = vtxP16 - vtxM16;
            OST16.Name = "OST16";
            OST16.SetAttrs("Colorstick");

            //-- i=17
            FormulaData trSum17 = SUM(ATR(1), 51);
            trSum17.Name = "trSum17";
            FormulaData vtxP17 = IF((trSum17 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 51) / trSum17);
            vtxP17.Name = "VtxP17";
            vtxP17.SetAttrs("ColorGreen");
            FormulaData vtxM17 = IF((trSum17 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 51) / trSum17);
            vtxM17.Name = "VtxM17";
            vtxM17.SetAttrs("ColorRed");
            FormulaData OST17 = vtxP17 - vtxM17;
            OST17.Name = "OST17";
            OST17.SetAttrs("Colorstick");

            //-- i=18
            FormulaData trSum18 = SUM(ATR(1), 54);
            trSum18.Name = "trSum18";
            FormulaData vtxP18 = IF((trSum18 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 54) / trSum18);
            vtxP18.Name = "VtxP18";
            vtxP18.SetAttrs("ColorGreen");
            FormulaData vtxM18 = IF((trSum18 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 54) / trSum18);
            vtxM18.Name = "VtxM18";
            vtxM18.SetAttrs("ColorRed");
            FormulaData OST18 = vtxP18 - vtxM18;
            OST18.Name = "OST18";
            OST18.SetAttrs("Colorstick");

            //-- i=19
            FormulaData trSum19 = SUM(ATR(1), 57);
            trSum19.Name = "trSum19";
            FormulaData vtxP19 = IF((trSum19 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 57) / trSum19);
            vtxP19.Name = "VtxP19";
            vtxP19.SetAttrs("ColorGreen");
            FormulaData vtxM19 = IF((trSum19 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 57) / trSum19);
            vtxM19.Name = "VtxM19";
            vtxM19.SetAttrs("ColorRed");
            FormulaData OST19 = vtxP19 - vtxM19;
            OST19.Name = "OST19";
            OST19.SetAttrs("Colorstick");

            //-- i=20
            FormulaData trSum20 = SUM(ATR(1), 60);
            // This is the widest window, 60 bars, and it closes the set of twenty oscillators that
            // feed A1..A20.
            trSum20.Name = "trSum20";
            FormulaData vtxP20 = IF((trSum20 == 0), 0.0, SUM(ABS(H - REF(L, 1)), 60) / trSum20);
            vtxP20.Name = "VtxP20";
            vtxP20.SetAttrs("ColorGreen");
            FormulaData vtxM20 = IF((trSum20 == 0), 0.0, SUM(ABS(L - REF(H, 1)), 60) / trSum20);
            vtxM20.Name = "VtxM20";
            vtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = vtxP20 - vtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");

            //---------------------------------------------------------------
            // Block 5: Clouds Up/Dn Count (A1..A20 conditions)
            //   "A1 = IF(OST1>=0,1,0)" ... up to A20
            //   TOTAL = A1 + A2 + ... + A20
            //   TOTALA = MA(Total, 5)
            //---------------------------------------------------------------
            FormulaData A1 = IF((OST1 >= 0), 1, 0);
            // Each A flag is 1 when its oscillator is at or above zero. A bar where trSum is 0
            // forces both vortex lines to 0, so OST is 0 and the flag counts as 1.
            A1.Name = "A1";
            FormulaData A2 = IF((OST2 >= 0), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((OST3 >= 0), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((OST4 >= 0), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((OST5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((OST6 >= 0), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((OST7 >= 0), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((OST8 >= 0), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((OST9 >= 0), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((OST10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((OST11 >= 0), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((OST12 >= 0), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((OST13 >= 0), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((OST14 >= 0), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((OST15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((OST16 >= 0), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((OST17 >= 0), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((OST18 >= 0), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((OST19 >= 0), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((OST20 >= 0), 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty windows have a non-negative oscillator, so it
            // runs from 0 to 20. For example, if the 14 shortest windows are non-negative and the
            // rest are negative, Total is 14.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10
                              + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // TotalA is the 5-bar simple average of Total. For example, totals of 10, 12, 14, 12
            // and 12 give 12.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split bars by the previous close. An unchanged close counts as
            // up, so where both closes exist, each bar falls into exactly one of the two.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // AA1 .. AA4, each with its conditions, then plot type:
            FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK,
                           IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK,
                           IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK,
                           IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK,
                           IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK,
                           IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK,
                           IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK,
                           IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK,
                           IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK,
                           IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK,
                           IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK,
                           IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK,
                           IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK,
                           IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK,
                           IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK,
                           IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK,
                           IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK,
                           IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK,
                           IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK,
                           IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK,
                           IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK,
                           double.NaN)))))))))))))))))))));
            // AA1 shows the bar where the chosen signal is bearish and the close is up. Mode 1
            // uses a fall in Total from the previous bar. Modes 2..21 use flags A1..A20, so the
            // mode number is one more than the flag index; the default mode 2 reads A1, the 3-bar
            // window. Modes with no matching branch fall through to NaN.
            AA1.Name = "AA1";
            // For up-closes the bar is drawn in dark red with a white brush. AA2 uses the same
            // colour with a filled brush for down-closes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK,
                           IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK,
                           IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK,
                           double.NaN)))))))))))))))))))));
            // AA2 repeats AA1's conditions with CloseDn. For example, in mode 1, a Total that
            // falls from 12 to 11 on a down-close plots here with a solid dark-red bar.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK,
           IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK,
           IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK,
           IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK,
           IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK,
           IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK,
           IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK,
           IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK,
           IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK,
           IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK,
           IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK,
           IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK,
           IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK,
           IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK,
           IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK,
           IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK,
           IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK,
           IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK,
           IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK,
           IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK,
           IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK,
           double.NaN)))))))))))))))))))));
            // AA3 is the bullish counterpart of AA1. Mode 1 uses >=, so an unchanged Total colours
            // the bar blue rather than dark red.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK,
           IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK,
           IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK,
           IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK,
           IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK,
           IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK,
           IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK,
           IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK,
           IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK,
           IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK,
           IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK,
           IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK,
           IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK,
           IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK,
           IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK,
           IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK,
           IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK,
           IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK,
           IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK,
           IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK,
           IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK,
           double.NaN)))))))))))))))))))));
            // In modes 1..21, AA1 to AA4 cover the four combinations of signal state and close
            // direction. A bar with both closes available therefore plots in exactly one of them,
            // and AA5..AA16 stay NaN.
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA==22 => compare CLOSE to the pivot lines PLmn / PLmx
            // DALDARA==23 => compare CLOSE to MnTK / MxTK

            // AA5
            FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            // Mode 22 colours against the pivot band. For example, with PLmn 99 and PLmx 101, a
            // close of 98 is red (AA5 on an up-close, AA6 on a down-close).
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Continuing the mode 22 example, a close of 101 or above is at or over PLmx and plots
            // blue. Closing exactly on PLmx counts as blue, not gold.
            FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold. For example, if DD equals DD1, the
            // band collapses, and a close at that value plots through AA7/AA8 only.
            FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // AA10 is the down-close twin of AA9. With PLmn 99 and PLmx 101, a down-close at 100
            // plots with a solid gold bar.
            FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 uses the same three-way split against the Tenkan/Kijun band, MnTK and MxTK,
            // rather than the Senkou cloud. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            // For example, with TENKAN 104 and KIJUN 106, MnTK is 104 and MxTK is 106. A close of
            // 103 is red here, 104 up to just below 106 is gold, and 106 or above is blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // As in mode 22, the upper test uses >=, so a close exactly on MxTK plots blue through
            // AA13 or AA14.
            FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text output is switched off for every coloured-bar series, as for the lines above,
            // so that only the bar drawing and the attributes set on each series are configured.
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

            //---------------------------------------------------------------
            // Finally, build the FormulaPackage and return it.
            //---------------------------------------------------------------
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2,          // Block 1
                TENKAN, KIJUN, CHIKOU,         // Block 2 start
                SenkouA, SenkouB,
                FILL5, FILL6,
                FILL1, FILL2, FILL3, FILL4,
                DD, DD1, WD,                   // Block 3
                FILL11, FILL12,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
                AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }

        /// <summary>
        /// This is the display name the indicator reports to the platform.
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

/*
 * Defines chart formulas that each turn bar price data into named output series. In every Run, the
 * data provider is stored first, then series are built step by step from close, high, low and
 * volume with the base class's formula functions, and a chosen subset is returned in a
 * FormulaPackage. Two classes find zigzag turning points and derive trend and retracement measures
 * from them. Four classes count bars since a crossing found by a separate named scan formula. The
 * rest compute a normalized distance-from-average oscillator and pivot-point levels with their
 * averages, cross counts, doji breakouts and signed volume.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Dana Whitfield")]
    public class JS_DNVALS : FormulaBase
    {

        /// <summary>
        /// Zigzag reversal amount; AddParam in the constructor registers it under the same name
        /// with default 20 and range 1 to 10000.
        /// </summary>
        public double ZPCT;

        public JS_DNVALS()
        {
            AddParam("ZPCT", "20", "1", "10000", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stored before any price series such as C is used below.
            DataProvider = DP;

            //calculate the zig zags
            FormulaData ZZ = ZIG(C, ZPCT);
            ZZ.Name = "ZZ";

            FormulaData ZZ1 = REF(ZZ, 1.0);
            ZZ1.Name = "ZZ1";

            FormulaData ZZ2 = REF(ZZ, 2.0);
            ZZ2.Name = "ZZ2";

            // With ZZ1 and ZZ2 as ZZ shifted by one and two bars, the middle of the three samples
            // is a local minimum when the older sample is above it and the newer one is also above
            // it.
            FormulaData trough1BarAgo = ZZ2 > ZZ1 & ZZ1 < ZZ;
            trough1BarAgo.Name = "trough1BarAgo";

            FormulaData peak1BarAgo = ZZ2 < ZZ1 & ZZ1 > ZZ;
            peak1BarAgo.Name = "peak1BarAgo";

            // Shifting with -1 moves the flag the opposite way to REF(ZZ, 1), so it lands on the
            // bar of the turn itself rather than the bar after.
            FormulaData trough = REF(trough1BarAgo, -1.0);
            trough.Name = "trough";

            FormulaData peak = REF(peak1BarAgo, -1.0);
            peak.Name = "peak";

            FormulaData ISUPLEG = ZZ > ZZ1;
            ISUPLEG.Name = "ISUPLEG";

            FormulaData ISDNLEG = ZZ < ZZ1;
            ISDNLEG.Name = "ISDNLEG";

            // Bars since the most recent turn of either kind, so it measures the length of the leg
            // in progress.
            FormulaData CURLEN = BARSSINCE(trough | peak);
            CURLEN.Name = "CURLEN";

            FormulaData trendcount = BARSSINCE(peak);
            trendcount.Name = "trendcount";

            // On an up leg the last turn was a trough, so the latest peak is the high before it;
            // on a down leg the latest peak is the top of the current bounce, so the earlier peak
            // (occurrence 2) is taken as the trend high.
            FormulaData TRENDHIGH = IF(ISUPLEG, VALUEWHEN(ZZ, peak), VALUEWHEN(ZZ, peak, 2.0));
            TRENDHIGH.Name = "TRENDHIGH";

            FormulaData TRENDLOW = VALUEWHEN(ZZ, trough);
            TRENDLOW.Name = "TRENDLOW";

            // Negative in a downtrend: with TRENDHIGH 100 and TRENDLOW 80, TRENDPOINTS is -20 and
            // TRENDPCT is -20 / 80 = -0.25, a share of the low rather than of the high.
            FormulaData TRENDPOINTS = TRENDLOW - TRENDHIGH;
            TRENDPOINTS.Name = "TRENDPOINTS";

            FormulaData TRENDPCTRAW = TRENDPOINTS / TRENDLOW;
            TRENDPCTRAW.Name = "TRENDPCTRAW";

            FormulaData TRENDPCT = CONVERTNAN(TRENDPCTRAW, 0.0);
            TRENDPCT.Name = "TRENDPCT";

            // Reads the bars-since-peak count on the trough bar, giving the number of bars the
            // fall from peak to trough took.
            FormulaData TRENDLENRAW = VALUEWHEN(trendcount, trough);
            TRENDLENRAW.Name = "TRENDLENRAW";

            FormulaData TRENDLEN = CONVERTNAN(TRENDLENRAW, 0.0);
            TRENDLEN.Name = "TRENDLEN";

            // During an up leg the retracement high follows the current close; once a peak forms
            // it is frozen at that peak's zigzag value.
            FormulaData RTHIGH = IF(ISUPLEG, CLOSE, VALUEWHEN(ZZ, peak));
            RTHIGH.Name = "RTHIGH";

            FormulaData RTPOINTS = RTHIGH - TRENDLOW;
            RTPOINTS.Name = "RTPOINTS";

            // Dividing by the negative TRENDPOINTS gives a negative ratio: RTHIGH 90 with TRENDLOW
            // 80 and TRENDHIGH 100 yields 10 / -20 = -0.5.
            FormulaData RTPCTRAW = RTPOINTS / TRENDPOINTS;
            RTPCTRAW.Name = "RTPCTRAW";

            // NaN values of the raw ratio become 0; the raw series is also returned beside it.
            FormulaData RTPCT = CONVERTNAN(RTPCTRAW, 0.0);
            RTPCT.Name = "RTPCT";

            // On a down leg the retracement ended at the last peak, so its length is bars from
            // trough to peak: a trough 12 bars ago and a peak 5 bars ago give 7.
            FormulaData RTLENRAW = IF(ISUPLEG, BARSSINCE(trough), BARSSINCE(trough) - BARSSINCE(peak));
            RTLENRAW.Name = "RTLENRAW";

            FormulaData RTLEN = CONVERTNAN(RTLENRAW, 0.0);
            RTLEN.Name = "RTLEN";

            // Each moving average is sampled on the bar a peak is flagged and held until the next
            // peak, recording where price stood against the averages at the retracement top.
            FormulaData RTMA10 = VALUEWHEN(MA(C, 10.0), peak);
            RTMA10.Name = "RTMA10";

            FormulaData RTMA22 = VALUEWHEN(MA(C, 22.0), peak);
            RTMA22.Name = "RTMA22";

            FormulaData RTMA50 = VALUEWHEN(MA(C, 50.0), peak);
            RTMA50.Name = "RTMA50";

            FormulaData RTMA200 = VALUEWHEN(MA(C, 200.0), peak);
            RTMA200.Name = "RTMA200";

            return new FormulaPackage(new FormulaData[] {
                ISUPLEG,
                ISDNLEG,
                CURLEN,
                TRENDHIGH,
                TRENDLOW,
                TRENDPOINTS,
                TRENDPCT,
                TRENDLEN,
                RTHIGH,
                RTPOINTS,
                RTPCTRAW,
                RTPCT,
                RTLENRAW,
                RTLEN,
                RTMA10,
                RTMA22,
                RTMA50,
                RTMA200
            }, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return "Dana Whitfield's Retracement in Downtrend values for template"; }
        }
        #endregion
    }

    /// <summary>
    /// Uses the same zigzag turning-point detection as JS_DNVALS, then reports the values and bar
    /// distances of the last three troughs and peaks.
    /// </summary>
    [UserCategory("Dana Whitfield")]
    public class JS_ABCVALS : FormulaBase
    {

        public double ZPCT;

        public JS_ABCVALS()
        {
            AddParam("ZPCT", "20", "1", "10000", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            //calculate the zig zags
            FormulaData ZZ = ZIG(C, ZPCT);
            ZZ.Name = "ZZ";

            FormulaData ZZ1 = REF(ZZ, 1.0);
            ZZ1.Name = "ZZ1";

            FormulaData ZZ2 = REF(ZZ, 2.0);
            ZZ2.Name = "ZZ2";

            FormulaData trough1BarAgo = ZZ2 > ZZ1 & ZZ1 < ZZ;
            trough1BarAgo.Name = "trough1BarAgo";

            FormulaData peak1BarAgo = ZZ2 < ZZ1 & ZZ1 > ZZ;
            peak1BarAgo.Name = "peak1BarAgo";

            FormulaData trough = REF(trough1BarAgo, -1.0);
            trough.Name = "trough";

            FormulaData peak = REF(peak1BarAgo, -1.0);
            peak.Name = "peak";

            // The third argument picks the occurrence counted back from the latest: 1 is the most
            // recent trough, 2 the one before, 3 the one before that.
            FormulaData T1 = VALUEWHEN(ZZ, trough, 1.0);
            T1.Name = "T1";

            FormulaData T2 = VALUEWHEN(ZZ, trough, 2.0);
            T2.Name = "T2";

            FormulaData T3 = VALUEWHEN(ZZ, trough, 3.0);
            T3.Name = "T3";

            FormulaData P1 = VALUEWHEN(ZZ, peak, 1.0);
            P1.Name = "P1";

            FormulaData P2 = VALUEWHEN(ZZ, peak, 2.0);
            P2.Name = "P2";

            FormulaData P3 = VALUEWHEN(ZZ, peak, 3.0);
            P3.Name = "P3";

            // Bars since the nth most recent trough, paired with T1 to T3 so each level has an
            // age.
            FormulaData BST1 = BARSSINCEN(trough, 1.0);
            BST1.Name = "BST1";

            FormulaData BST2 = BARSSINCEN(trough, 2.0);
            BST2.Name = "BST2";

            FormulaData BST3 = BARSSINCEN(trough, 3.0);
            BST3.Name = "BST3";

            FormulaData BSP1 = BARSSINCEN(peak, 1.0);
            BSP1.Name = "BSP1";

            FormulaData BSP2 = BARSSINCEN(peak, 2.0);
            BSP2.Name = "BSP2";

            FormulaData BSP3 = BARSSINCEN(peak, 3.0);
            BSP3.Name = "BSP3";

            // Bars since the close crossed P1, the latest peak level.
            FormulaData BSCP1UP = BARSSINCE(CROSS(C, P1));
            BSCP1UP.Name = "BSCP1UP";

            // Arguments are swapped relative to BSCP1UP, so this counts bars since T1 crossed the
            // close, the close moving under the latest trough level.
            FormulaData BSCT1DN = BARSSINCE(CROSS(T1, C));
            BSCT1DN.Name = "BSCT1DN";

            return new FormulaPackage(new FormulaData[] {
                T1,
                T2,
                T3,
                P1,
                P2,
                P3,
                BST1,
                BST2,
                BST3,
                BSP1,
                BSP2,
                BSP3,
                BSCP1UP,
                BSCT1DN
            }, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }

    /// <summary>
    /// Reports how many bars have passed since a separately defined scan formula last fired,
    /// passing on a comparison symbol and two periods.
    /// </summary>
    [UserCategory("Dana Whitfield")]
    public class ROCRS_XU_BS : FormulaBase
    {
        public string SYM = "";
        public double P1;
        public double P2;

        public ROCRS_XU_BS()
        {
            // Symbol parameter defaulting to SPY; the 0 bounds are given for the symbol type
            // alongside the numeric ranges used by P1 and P2.
            AddParam("SYM", "SPY", "0", "0", "", FormulaParamType.Symbol);
            AddParam("P1", "20", "1", "10000", "", FormulaParamType.Value);
            AddParam("P2", "10", "1", "10000", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // The expression string names SYM, P1 and P2 as written, and BARSSINCE counts bars
            // from the last bar where that scan's result is true.
            FormulaData BS = BARSSINCE(FML("Scan.ROCRS_XU(SYM, P1, P2)"));

            return new FormulaPackage(new FormulaData[] { BS }, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return "ROCRS Cross Up Bars Since"; }
        }

        public override string Description
        {
            get { return "Bars since the ROCRS crossed up through its MA"; }
        }
        #endregion
    }

    /// <summary>
    /// Counterpart of ROCRS_XU_BS that counts bars since the down-cross scan fired, with the same
    /// parameters and defaults.
    /// </summary>
    [UserCategory("Dana Whitfield")]
    public class ROCRS_XD_BS : FormulaBase
    {
        public string SYM = "";
        public double P1;
        public double P2;

        public ROCRS_XD_BS()
        {
            AddParam("SYM", "SPY", "0", "0", "", FormulaParamType.Symbol);
            AddParam("P1", "20", "1", "10000", "", FormulaParamType.Value);
            AddParam("P2", "10", "1", "10000", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData BS = BARSSINCE(FML("Scan.ROCRS_XD(SYM, P1, P2)"));

            return new FormulaPackage(new FormulaData[] { BS }, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return "ROCRS Cross Dn Bars Since"; }
        }

        public override string Description
        {
            get { return "Bars since the ROCRS crossed down through its MA"; }
        }
        #endregion
    }

    /// <summary>
    /// Counts bars since the MAU scan fired, passing a fixed first argument of 1 and the period N.
    /// </summary>
    [UserCategory("Dana Whitfield")]
    public class MAU_BS : FormulaBase
    {
        public double N;

        public MAU_BS()
        {
            AddParam("N", "10", "1", "10000", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData BS = BARSSINCE(FML("Scan.MAU(1, N)"));

            return new FormulaPackage(new FormulaData[] { BS }, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return "Bars Since Moving Average Up Cross"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }

    /// <summary>
    /// Mirror of MAU_BS using the MAD scan with the same fixed first argument and period N.
    /// </summary>
    [UserCategory("Dana Whitfield")]
    public class MAD_BS : FormulaBase
    {
        public double N;

        public MAD_BS()
        {
            AddParam("N", "10", "1", "10000", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData BS = BARSSINCE(FML("Scan.MAD(1, N)"));

            return new FormulaPackage(new FormulaData[] { BS }, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return "Bars Since Moving Average Dn Cross"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }

    /// <summary>
    /// Sums the close's relative distance from its 17-, 50- and 200-bar averages, then scales that
    /// sum against its own extremes over LOOKBACK bars into an oscillator bounded near plus and
    /// minus 100.
    /// </summary>
    [UserCategory("Dana Whitfield")]
    public class JS_HIGHJUMP_OSCILLATOR : FormulaBase
    {

        /// <summary>
        /// Level of the gray reference lines drawn at plus and minus this value, default 95.
        /// </summary>
        public double THRESHOLD;

        public double LOOKBACK;

        public JS_HIGHJUMP_OSCILLATOR()
        {
            AddParam("THRESHOLD", "95", "0", "10000", "", FormulaParamType.Value);
            AddParam("LOOKBACK", "200", "0", "10000", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MA17 = MA(C, 17.0);
            MA17.Name = "MA17";
            // The intermediate series are tagged norender, while OSC and the reference lines carry
            // the drawing attributes.
            MA17.SetAttrs("norender");
            FormulaData MA50 = MA(C, 50.0);
            MA50.Name = "MA50";
            MA50.SetAttrs(" norender");
            FormulaData MA200 = MA(C, 200.0);
            MA200.Name = "MA200";
            MA200.SetAttrs("norender");

            // Each term is a fraction: a close of 110 with all three averages at 100 gives 0.1 +
            // 0.1 + 0.1 = 0.3.
            FormulaData HJ = (C - MA17) / MA17 + (C - MA50) / MA50 + (C - MA200) / MA200;
            HJ.Name = "HJ";
            HJ.SetAttrs("norender");
            FormulaData MAXHJ = HHV(HJ, LOOKBACK);
            MAXHJ.Name = "MAXHJ";
            MAXHJ.SetAttrs("norender");
            FormulaData MINHJ = LLV(HJ, LOOKBACK);
            MINHJ.Name = "MINHJ";
            MINHJ.SetAttrs("norender");

            // Positive readings are divided by the lookback maximum and negative ones by the
            // lookback minimum, so each side reaches 100 or -100 at its extreme: HJ 0.15 with
            // MAXHJ 0.30 gives 50, HJ -0.1 with MINHJ -0.2 gives -50.
            FormulaData OSC = IF(HJ > 0, HJ / MAXHJ * 100, HJ / MINHJ * (-100));
            OSC.Name = "OSC";

            // The scalar converts to a constant series, so the level draws as a flat line.
            FormulaData UPPER = THRESHOLD;
            UPPER.Name = "UPPER";
            UPPER.SetAttrs("colorgray,width2");
            FormulaData LOWER = -THRESHOLD;
            LOWER.Name = "LOWER";
            LOWER.SetAttrs("colorgray,width2");
            FormulaData MIDDLE = (FormulaData)0.0;
            MIDDLE.Name = "MIDDLE";
            MIDDLE.SetAttrs("colorgray,width1");

            // The range extends past 100 so the oscillator's extremes and the threshold lines sit
            // inside the pane.
            SETYMINMAX(-120, 120);
            SETTEXTVISIBLE(UPPER, false);
            SETTEXTVISIBLE(LOWER, false);
            SETTEXTVISIBLE(MIDDLE, false);

            return new FormulaPackage(new FormulaData[] {
                MA17,
                MA50,
                MA200,
                HJ,
                MAXHJ,
                MINHJ,
                OSC,
                UPPER,
                LOWER,
                MIDDLE}, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return "High Jump Oscillator"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }

    /// <summary>
    /// Computes floor pivot levels from the prior bar, smooths the pivot with 3- and 5-bar
    /// averages, and adds crossing counts, doji breakout flags and a signed-volume series.
    /// </summary>
    [UserCategory("Ravi Holloway")]
    public class JP_PPVals : FormulaBase
    {

        public JP_PPVals()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // With H 110, L 90 and C 100, PPCalc is 100, R1Calc 110, S1Calc 90, R2Calc 120 and
            // S2Calc 80; R2 and S2 sit one full bar range from the pivot.
            FormulaData PPCalc = (H + L + C) / 3.0;
            PPCalc.Name = "PPCalc";
            FormulaData R1Calc = PPCalc * (FormulaData)2.0 - L;
            R1Calc.Name = "R1Calc";
            FormulaData R2Calc = PPCalc + H - L;
            R2Calc.Name = "R2Calc";
            FormulaData S1Calc = PPCalc * (FormulaData)2.0 - H;
            S1Calc.Name = "S1Calc";
            FormulaData S2Calc = PPCalc - H + L;
            S2Calc.Name = "S2Calc";

            // Shifting by one bar makes each bar's levels come from the previous bar's prices, so
            // they are known before the bar trades.
            FormulaData PP = REF(PPCalc, 1.0);
            PP.Name = "PP";

            FormulaData R1 = REF(R1Calc, 1.0);
            R1.Name = "R1";

            FormulaData R2 = REF(R2Calc, 1.0);
            R2.Name = "R2";

            FormulaData S1 = REF(S1Calc, 1.0);
            S1.Name = "S1";

            FormulaData S2 = REF(S2Calc, 1.0);
            S2.Name = "S2";

            FormulaData PPMA3 = MA(PP, 3.0);
            PPMA3.Name = "PPMA3";

            FormulaData PPMA5 = MA(PP, 5.0);
            PPMA5.Name = "PPMA5";

            // Fast average crossing the slow one marks the up case; swapping the arguments in
            // CROSSDN gives the down case.
            FormulaData CROSSUP = CROSS(PPMA3, PPMA5);
            CROSSUP.Name = "CROSSUP";
            FormulaData CROSSDN = CROSS(PPMA5, PPMA3);
            CROSSDN.Name = "CROSSDN";
            FormulaData BSU = BARSSINCE(CROSSUP);
            BSU.Name = "BSU";
            FormulaData BSD = BARSSINCE(CROSSDN);
            BSD.Name = "BSD";
            FormulaData PCP3 = CROSS(C, PPMA3);
            PCP3.Name = "PCP3";
            FormulaData BSPC3 = BARSSINCE(PCP3);
            BSPC3.Name = "BSPC3";
            FormulaData P3CP5 = CROSS(PPMA3, PPMA5);
            P3CP5.Name = "P3CP5";
            FormulaData BSP3CP5 = BARSSINCE(P3CP5);
            BSP3CP5.Name = "BSP3CP5";
            // CDL_DOJI returns a numeric score, and any value above 0 counts as a doji bar.
            FormulaData Doji = CDL_DOJI() > (FormulaData)0;
            Doji.Name = "Doji";
            FormulaData DojiHigh = VALUEWHEN(H, Doji);
            DojiHigh.Name = "DojiHigh";
            FormulaData BSDoji = BARSSINCE(Doji);
            BSDoji.Name = "BSDoji";
            FormulaData HCCond1 = C > DojiHigh;
            HCCond1.Name = "HCCond1";
            // Doji 2 or 3 bars back on whole bar counts: the doji bar itself and the bar right
            // after are excluded, and so is anything 4 or more bars back.
            FormulaData HCCond2 = BSDoji < (FormulaData)4 & BSDoji > (FormulaData)1;
            HCCond2.Name = "HCCond2";
            // True when the close breaks above the most recent doji's high within that window; LCD
            // is the mirror break below the doji's low.
            FormulaData HCD = HCCond1 & HCCond2;
            HCD.Name = "HCD";
            FormulaData DojiLow = VALUEWHEN(L, Doji);
            DojiLow.Name = "DojiLow";
            FormulaData LCCond1 = C < DojiLow;
            LCCond1.Name = "LCCond1";
            FormulaData LCCond2 = BSDoji < (FormulaData)4 & BSDoji > (FormulaData)1;
            LCCond2.Name = "LCCond2";
            FormulaData LCD = LCCond1 & LCCond2;
            LCD.Name = "LCD";
            // Each bar contributes +volume on a higher close, -volume on a lower close and 0 when
            // unchanged, summed with a period argument of 0.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, (FormulaData)0.0)), 0.0);
            OBV.Name = "OBV";
            FormulaData OBVSL10 = ROR(OBV, 10);
            OBVSL10.Name = "OBVSL10";
            FormulaData OBVMA10 = MA(OBV, 10);
            OBVMA10.Name = "OBVMA10";
            // True while the signed-volume series is above its 10-bar average.
            FormulaData OBVABOVEMA10 = OBV > OBVMA10;
            OBVABOVEMA10.Name = "OBVABOVEMA10";

            return new FormulaPackage(new FormulaData[]{PPCalc, R1Calc, R2Calc, S1Calc, S2Calc,
          PP,R1,R2,S1,S2,PPMA3,PPMA5,BSU, BSD, BSPC3, BSP3CP5, HCD, LCD, OBV, OBVSL10, OBVMA10, OBVABOVEMA10}, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }

    /// <summary>
    /// Draws only the prior-bar pivot and its 3- and 5-bar averages, using the same level formulas
    /// as JP_PPVals.
    /// </summary>
    [UserCategory("Ravi Holloway")]
    public class JP_PPI : FormulaBase
    {

        public JP_PPI()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData PPCalc = (H + L + C) / 3.0;
            PPCalc.Name = "PPCalc";

            FormulaData R1Calc = PPCalc * (FormulaData)2.0 - L;
            R1Calc.Name = "R1Calc";

            FormulaData R2Calc = PPCalc + H - L;
            R2Calc.Name = "R2Calc";

            FormulaData S1Calc = PPCalc * (FormulaData)2.0 - H;
            S1Calc.Name = "S1Calc";

            FormulaData S2Calc = PPCalc - H + L;
            S2Calc.Name = "S2Calc";

            FormulaData PP = REF(PPCalc, 1.0);
            PP.Name = "PP";
            PP.SetAttrs("ColorBlue");

            FormulaData R1 = REF(R1Calc, 1.0);
            R1.Name = "R1";
            R1.SetAttrs("ColorRed");

            // R2 and S2 are named in place without being kept in variables, and are not in the
            // returned package.
            REF(R2Calc, 1.0).Name = "R2";

            FormulaData S1 = REF(S1Calc, 1.0);
            S1.Name = "S1";
            S1.SetAttrs("ColorGreen");

            REF(S2Calc, 1.0).Name = "S2";

            FormulaData PPMA3 = MA(PP, 3.0);
            PPMA3.Name = "PPMA3";
            PPMA3.SetAttrs("ColorRed");

            FormulaData PPMA5 = MA(PP, 5.0);
            PPMA5.Name = "PPMA5";
            PPMA5.SetAttrs("ColorGreen");

            // Only these three series are returned, coloured by the SetAttrs calls above.
            return new FormulaPackage(new FormulaData[]{
        PP, PPMA3,
        PPMA5}, "");
        }
        #region IFormula Members

        public override string LongName
        {
            get { return "Holloway's Pivot Point Indicator"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}

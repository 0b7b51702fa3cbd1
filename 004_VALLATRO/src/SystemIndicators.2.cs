/*
 * Defines chart indicator formulas: pocket-pivot pairs, Bollinger/Keltner squeeze overlays and
 * counts, a two-period CCI, and MACD, zig-zag and divergence helpers. Each class registers its
 * parameters in its constructor. Each Run first stores the data provider, then builds series from
 * price arrays, library functions and other formulas fetched by name through FML, names and styles
 * them, and returns the ones to draw in a FormulaPackage. Several classes are thin wrappers that
 * pass their own parameters to a named scan formula inside the FML string. The results are then
 * counted with BARSSINCE or SIGNALLENGTH.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO {
    /// <summary>
    /// Plots the MK_PP_REV scan twice, with two lookbacks, so both can be compared on one pane.
    /// </summary>
    [UserCategory("Morales and Kacher")]
    public class MK_PP2_REV : FormulaBase {
        public double N1 = 0;
        public double N2 = 0;

        /// <summary>
        /// Each AddParam gives a name matching a public field, then a default, a minimum and a
        /// maximum as strings. The defaults here are 5 and 10.
        /// </summary>
        public MK_PP2_REV() {
            AddParam("N1", "5", "1", "1000", "");
            AddParam("N2", "10", "1", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            // Every Run in this document assigns the provider before building any series, because
            // the price arrays and functions used afterwards read from it.
            DataProvider = DP;

            SETNAME("Reverse Pocket Pivot 2 Periods");

            // The lookback is passed by its parameter name inside the formula string, so renaming
            // N1 means changing both the field, the AddParam call and this text.
            FormulaData ppp1 = FML("Scan.MK_PP_REV(N1)");
            ppp1.Name = "PP1";
            ppp1.SetAttrs("ColorBlue");

            FormulaData ppp2 = FML("Scan.MK_PP_REV(N2)");
            ppp2.Name = "PP2";
            ppp2.SetAttrs("ColorRed");

            // Only the two scan series are returned, so they are the only lines drawn.
            return new FormulaPackage(new FormulaData[] { ppp1, ppp2 }, "");
        }

        public override string LongName {
            get { return "Reverse Pocket Pivots 2 periods"; }
        }

        public override string Description => "";
    }

    /// <summary>
    /// Draws Bollinger bands, Keltner channels and 10-bar modified bands over the price chart,
    /// shading squeeze bars.
    /// </summary>
    [UserCategory("Jordan Pike")]
    [PanePlacement(Overlay = true)]
    public class GL_SqueezeOverlay : FormulaBase {
        public GL_SqueezeOverlay() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            PANE("MAIN");
            FormulaData bbmid = MA(C, 20);
            bbmid.Name = "BBMID";

            // Bands sit two population standard deviations of 20 closes from the 20-bar average.
            // For example, an average of 100 and deviation 1.5 give 103 and 97.
            FormulaData bbu = bbmid + 2 * STDP(C, 20);
            bbu.Name = "BBU";
            bbu.SetAttrs("Color#80880000");
            FormulaData bbl = bbmid - 2 * STDP(C, 20);
            bbl.Name = "BBL"; bbl.SetAttrs(" Color#80880000");

            // The Keltner half-width is 1.5 times the 20-bar ATR. With ATR 2.5 it is 3.75, so the
            // channel is 96.25 to 103.75. The example bands 103/97 then lie inside it on both
            // sides, which is a squeeze bar.
            FormulaData SHIFT = 1.5 * ATR(20);
            SHIFT.Name = "KCSHIFT";
            // The Keltner centre uses SMA while the Bollinger centre uses MA, and both use 20 bars
            // of closes.
            FormulaData kcmid = SMA(C, 20);
            kcmid.Name = "KCMID";
            FormulaData kcu = kcmid + SHIFT;
            kcu.Name = "KCU"; kcu.SetAttrs(" Color#80000055");
            FormulaData kcl = kcmid - SHIFT;
            kcl.Name = "KCL"; kcl.SetAttrs(" Color#80000055");

            // Shades between the upper bands only where the Bollinger band is inside the Keltner
            // band; bbInsideKcl does the same for the lower side. Together they mark squeeze bars.
            FormulaData bbInsideKcu = FILLRGN(bbu < kcu, bbu, kcu);
            bbInsideKcu.SetAttrs("Brush#20ff0000");

            FormulaData bbInsideKcl = FILLRGN(bbl > kcl, bbl, kcl);
            bbInsideKcl.SetAttrs("Brush#20ff0000");

            // The modified bands are narrower and faster than the Bollinger ones: 0.8 deviations
            // around a 10-bar average.
            FormulaData mombomid = MA(C, 10);
            mombomid.Name = "MOBOMID";
            FormulaData mobou = mombomid + 0.8 * STDP(C, 10);
            mobou.Name = "MOBOU"; mobou.SetAttrs("Color#8080c0");
            FormulaData mobol = mombomid - 0.8 * STDP(C, 10);
            mobol.Name = "MOBOL"; mobol.SetAttrs("Color#8080c0");

            // The constant condition 1 makes the fill hold on every bar, so the whole area between
            // the two modified bands is tinted.
            FormulaData mobofill = FILLRGN(1, mobol, mobou);
            mobofill.SetAttrs("Brush#100000C0");

            // The centre lines and KCSHIFT are computed only as inputs and are left out of the
            // drawn set.
            return new FormulaPackage(new FormulaData[] { bbu, bbl, kcu, kcl, bbInsideKcu,
                bbInsideKcl, mobou, mobol, mobofill }, "");
        }

        public override string LongName => "";

        public override string Description => "Indicator to be overlayed on main price chart shows the Bollinger Bands and Keltner channels with area fill between these two indicators when the Bollinger Bands are inside the Keltner Channels. Also the Modified Bollinger Bands (MOBOs) are shown.";
    }

    /// <summary>
    /// Reports how many bars have passed since the GL_Squeeze scan last fired for the chosen N.
    /// </summary>
    [UserCategory("Jordan Pike")]
    public class GL_BarsSinceSqueeze : FormulaBase {
        public double N = 0;

        public GL_BarsSinceSqueeze() {
            AddParam("N", "1", "1", "1000", "The N Bar squeeze to detect");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            // The scan's name for the squeeze condition is reused here, and the N parameter is
            // forwarded through the formula string.
            FormulaData squeeze = FML("Scan.GL_Squeeze(N)");
            squeeze.Name = "cond1";

            // BARSSINCE turns the true/false squeeze series into a per-bar count, which is the
            // only output.
            FormulaData bss = BARSSINCE(squeeze);
            return new FormulaPackage(new FormulaData[] { bss }, "");
        }

        public override string LongName => "";

        public override string Description => "The number of bars since a Squeeze of at least 1 day.\n0: Not seen yet; 1: Seen Today; N: Seen N-1 bars ago.";
    }

    /// <summary>
    /// Measures, through SIGNALLENGTH, how long the most recent GL_Squeeze signal lasted for the
    /// chosen N.
    /// </summary>
    [UserCategory("Jordan Pike")]
    public class GL_SqueezeLength : FormulaBase {
        public double N = 0;

        public GL_SqueezeLength() {
            AddParam("N", "1", "1", "1000", "The N Bar squeeze to detect");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData signallength = SIGNALLENGTH(FML("Scan.GL_Squeeze(N)"));
            return new FormulaPackage(new FormulaData[] { signallength }, "");
        }

        public override string LongName => "Length of last squeeze";

        public override string Description => "The length of the last N bar squeeze\n0: Not seen yet";
    }

    /// <summary>
    /// Draws a long and a short Commodity Channel Index in a sub-pane, marks extreme gaps between
    /// them, and shades long-CCI readings beyond plus or minus 100.
    /// </summary>
    [UserCategory("Jordan Pike")]
    [PanePlacement(Overlay = false)]
    public class GL_CCI : FormulaBase {
        public double LONG_PERIOD = 0;
        public double SHORT_PERIOD = 0;

        public GL_CCI() {
            AddParam("LONG_PERIOD", "50", "1", "10000", "");
            AddParam("SHORT_PERIOD", "5", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            PANE("SUB");

            // Typical price averages high, low and close. For example, high 12, low 8 and close 10
            // give 10.
            FormulaData typ = (HIGH + LOW + CLOSE) / 3;
            typ.Name = "TYP";

            // CCI is typical price minus its moving average, divided by 0.015 times its average
            // deviation over the same window. With typ 10, average 9 and deviation 0.5 this gives
            // 1 / 0.0075 ≈ 133.3. The divisor is zero when every typical price in the window is
            // equal.
            FormulaData cci_long = (typ - MA(typ, LONG_PERIOD)) / (0.015 * AVEDEV(typ, LONG_PERIOD));
            cci_long.Name = "CCI_LONG";

            FormulaData cci_short = (typ - MA(typ, SHORT_PERIOD)) / (0.015 * AVEDEV(typ, SHORT_PERIOD));
            cci_short.Name = "CCI_SHORT";

            SETATTR(cci_long, "colorblue");
            SETATTR(cci_short, "colormagenta");

            // These flags and the cherry flags below are named but not returned. They are the
            // conditions the dots and fills repeat.
            FormulaData zoom_up = cci_long > 100;
            zoom_up.Name = "ZOOM_UP";
            FormulaData zoom_dn = cci_long < -100;
            zoom_dn.Name = "ZOOM_DN";

            FormulaData diff = cci_short - cci_long;
            diff.Name = "diff";
            // Subtracting the long CCI from the short one gives a signed gap. A short CCI of -80
            // against a long of 90 gives -170, which meets the ≤ -150 test for CHERRY_UP.
            FormulaData cherry_up = diff <= -150;
            cherry_up.Name = "CHERRY_UP";
            FormulaData cherry_dn = diff >= 150;
            cherry_dn.Name = "CHERRY_DN";
            // NaN on bars without a signal leaves gaps, so the point-dot style draws a red dot
            // only where the gap is extreme. Its value label is hidden.
            FormulaData cu = IF(cherry_up, diff, double.NaN);
            cu.Name = "CU";
            cu.SetAttrs(" pointdot,colorred");
            SETTEXTVISIBLE(cu, false);
            FormulaData cd = IF(cherry_dn, diff, double.NaN);
            cd.Name = "CD";
            cd.SetAttrs(" pointdot,colorred");
            SETTEXTVISIBLE(cd, false);

            // The reference lines at ±100 match the thresholds used by the zoom flags and the
            // fills below.
            SETHLINE(100, -100);

            // Shades from the long CCI to the 100 line while it is above 100; z2 mirrors
            // this below -100.
            FormulaData z1 = FILLRGN(cci_long > 100, cci_long, 100);
            z1.SetAttrs("Brush#40008000");
            FormulaData z2 = FILLRGN(cci_long < -100, cci_long, -100);
            z2.SetAttrs("Brush#40800000");

            // The long CCI feeds both fills, so changing LONG_PERIOD moves the shading as well as
            // the blue line.
            return new FormulaPackage(new FormulaData[] { cci_long, cci_short, cu, cd, z1, z2 }, "");
        }
        public override string LongName => "CCI Trends and Snapbacks";

        public override string Description => "";
    }

    /// <summary>
    /// Counts ordinary and reverse pocket pivots that occur during the current squeeze, and reports
    /// the squeeze length.
    /// </summary>
    [UserCategory("Jordan Pike")]
    public class GL_CountPPInSqueeze : FormulaBase {
        public GL_CountPPInSqueeze() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            // The bands repeat the overlay's 20-bar, two-deviation setup, but here both centres
            // use MA.
            FormulaData BBMID = MA(C, 20);
            BBMID.Name = "BBMID";
            FormulaData bbou = BBMID + 2 * STDP(C, 20);
            bbou.Name = "BBUPPER";
            FormulaData bbol = BBMID - 2 * STDP(C, 20);
            bbol.Name = "BBLOWER";

            FormulaData SHIFT = 1.5 * ATR(20);
            SHIFT.Name = "KCSHIFT";
            FormulaData KCMID = MA(C, 20);
            KCMID.Name = "KCMID";
            FormulaData KCUPPER = KCMID + SHIFT;
            KCUPPER.Name = "KCUPPER";
            FormulaData KCLOWER = KCMID - SHIFT;
            KCLOWER.Name = "KCLOWER";

            // A squeeze needs both Bollinger bands inside the Keltner channel on the same bar. The
            // & of the two 0/1 series is 1 only then.
            FormulaData cond1 = bbou < KCUPPER;
            cond1.Name = "cond1";
            FormulaData cond2 = bbol > KCLOWER;
            cond2.Name = "cond2";

            FormulaData SQUEEZEon = cond1 & cond2;
            SQUEEZEon.Name = "squeeze";

            // The squeeze series moves only between 0 and 1, so a crossing of 0.5 marks the bar it
            // switches on. Swapping the arguments for sqend catches the switch off.
            FormulaData sqstart = CROSS(SQUEEZEon, 0.5);
            sqstart.Name = "sqstart";
            FormulaData sqend = CROSS(0.5, SQUEEZEon);
            sqend.Name = "sqend";

            FormulaData ppall10 = FML("Scan.MK_PP(10)");
            ppall10.Name = "PP10";
            FormulaData ppall5 = FML("Scan.MK_PP(5)");
            ppall5.Name = "PP5";
            // A bar counts as a pivot if either lookback's scan fires. A bar where both fire is
            // still one bar.
            FormulaData anypp = ppall10 | ppall5;
            anypp.Name = "ANYPP";

            FormulaData pprevall10 = FML("Scan.MK_PP_REV(10)");
            pprevall10.Name = "PPREV10";
            FormulaData pprevall5 = FML("Scan.MK_PP_REV(5)");
            pprevall5.Name = "PPREV5";
            FormulaData anyppr = pprevall10 | pprevall5;
            anyppr.Name = "ANYPPREV";

            // The two bars-since series are named but not returned. They show the distance from
            // the squeeze edges.
            FormulaData BSSQSTART = BARSSINCE(sqstart);
            BSSQSTART.Name = "BSSQSTART";
            FormulaData BSSQEND = BARSSINCE(sqend);
            BSSQEND.Name = "BSSQEND";

            // SUM with only a series gives a running total of pivot bars. VALUEWHEN then takes
            // that total on the latest squeeze-start bar.
            FormulaData CUMPP = SUM(anypp);
            CUMPP.Name = "TOTALPP";
            FormulaData PPSTART = VALUEWHEN(CUMPP, sqstart);
            PPSTART.Name = "PPSTART";
            // The difference is the number of pivots after the start. For example, a total of 7 at
            // the start and 10 now gives 3. A pivot on the start bar itself is already in the
            // subtracted total.
            FormulaData COUNTPP = CUMPP - PPSTART;
            COUNTPP.Name = "COUNTPP";
            // Outside a squeeze the count is forced to 0, so a count left over from an earlier
            // squeeze does not show between squeezes.
            FormulaData COUNTPP1 = IF(SQUEEZEon, COUNTPP, 0);
            COUNTPP1.Name = "SQZPPCOUNT";

            // The same running-total method counts reverse pivots, using the same squeeze starts.
            FormulaData CUMPPREV = SUM(anyppr);
            CUMPPREV.Name = "TOTALPPREV";
            FormulaData PPREVSTART = VALUEWHEN(CUMPPREV, sqstart);
            PPREVSTART.Name = "PPREVSTART";
            FormulaData COUNTPPREV = CUMPPREV - PPREVSTART;
            COUNTPPREV.Name = "COUNTPPREV";
            FormulaData COUNTPPREV1 = IF(SQUEEZEon, COUNTPPREV, 0);
            COUNTPPREV1.Name = "SQZPPREVCOUNT";

            FormulaData SQZLEN = SIGNALLENGTH(SQUEEZEon);
            SQZLEN.Name = "SQZLENGTH";

            // The three outputs are the pivot count, the reverse-pivot count and the squeeze
            // length. All the intermediate series stay hidden.
            return new FormulaPackage(new FormulaData[] { COUNTPP1, COUNTPPREV1, SQZLEN }, "");
        }

        public override string LongName => "Count pocket pivots in a squeeze";

        public override string Description => "";
    }

    /// <summary>
    /// Computes the MACD line and its signal line in a sub-pane. The divergence formulas below read
    /// its MACD line.
    /// </summary>
    [UserCategory("MACD Divergence")]
    [PanePlacement(Overlay = false)]
    public class MD_MACD : FormulaBase {
        public double FASTPERIOD = 0;
        public double SLOWPERIOD = 0;
        public double M = 0;

        public MD_MACD() {
            AddParam("FASTPERIOD", "12", "1", "1000", "");
            AddParam("SLOWPERIOD", "26", "1", "1000", "");
            AddParam("M", "9", "1", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            PANE("SUB");

            // MACD is the fast EMA of closes minus the slow EMA. With the defaults 12 and 26, a
            // rising close lifts the fast average first, so the line turns positive.
            FormulaData MACD = EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD);
            MACD.Name = "MACD";
            MACD.SetAttrs("colorblue");

            // The signal line is an M-period EMA of the MACD line itself, so it depends on MACD
            // being computed first.
            FormulaData SIG = EMA(MACD, M);
            SIG.Name = "SIG";
            SIG.SetAttrs("colorred");
            return new FormulaPackage(new FormulaData[] { MACD, SIG }, "");
        }

        public override string LongName => "";

        public override string Description => "The MACD indicator was created by Gerald Appel in the 1960s. It shows the difference between a fast and a slow exponential moving average of closing prices. MACD is a trend following indicator, and is designed to identify trend changes.\n"
                + "Three types of trading signals are generated:\n"
                + "MACD line crossing the signal line\n"
                + "MACD line crossing 0\n"
                + "Divergence between price and histogram, or between MACD line and price";
    }

    /// <summary>
    /// Draws the zig-zag of closes for a reversal size of ZPCT, in a thick black line.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_ZIGZAG : FormulaBase {
        public double ZPCT = 0;

        public MD_ZIGZAG() {
            AddParam("ZPCT", "10", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData zz = ZIG(C, ZPCT);
            zz.SetAttrs("colorblack,width2");

            return new FormulaPackage(new FormulaData[] { zz }, "");
        }

        public override string LongName => "";

        public override string Description => "";
    }

    /// <summary>
    /// Wraps the MD_MACD_DIVTOP scan, forwarding ZPCT and PPCT, and counts bars since it last
    /// fired.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_BARSSINCE_MACD_DIVTOP : FormulaBase {
        public double ZPCT = 0;
        public double PPCT = 0;

        public MD_BARSSINCE_MACD_DIVTOP() {
            // ZPCT is capped at 100 here, while the other zig-zag formulas allow up to 1000.
            AddParam("ZPCT", "10", "0", "100", "");
            AddParam("PPCT", "10", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData bars_since_divtop = BARSSINCE(FML("Scan.MD_MACD_DIVTOP(ZPCT,PPCT)"));

            return new FormulaPackage(new FormulaData[] { bars_since_divtop }, "");
        }

        public override string LongName => "";

        public override string Description => "";
    }

    /// <summary>
    /// Bottom counterpart of the DIVTOP counter, using the MD_MACD_DIVBOT scan with the same
    /// parameters.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_BARSSINCE_MACD_DIVBOT : FormulaBase {
        public double ZPCT = 0;
        public double PPCT = 0;

        public MD_BARSSINCE_MACD_DIVBOT() {
            AddParam("ZPCT", "10", "0", "100", "");
            AddParam("PPCT", "10", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData bars_since_divbot = BARSSINCE(FML("Scan.MD_MACD_DIVBOT(ZPCT,PPCT)"));

            return new FormulaPackage(new FormulaData[] { bars_since_divbot }, "");
        }

        public override string LongName => "";

        public override string Description => "";
    }

    /// <summary>
    /// Plots fast and slow close EMAs, 8 and 21 by default, in blue and red. Both minimums allow 0.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_EMACONF : FormulaBase {
        public double FASTPERIOD = 0;
        public double SLOWPERIOD = 0;

        public MD_EMACONF() {
            AddParam("FASTPERIOD", "8", "0", "1000", "");
            AddParam("SLOWPERIOD", "21", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData fastema = EMA(C, FASTPERIOD);
            fastema.SetAttrs("colorblue");
            FormulaData slowema = EMA(C, SLOWPERIOD);
            slowema.SetAttrs("colorred");

            return new FormulaPackage(new FormulaData[] { fastema, slowema }, "");
        }

        public override string LongName => "EMA Confirmation";

        public override string Description => "";
    }

    /// <summary>
    /// Reports, at zig-zag peaks, how the last two peaks differ in close and in MACD.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_MACD_DIVTOP_VALS : FormulaBase {
        public double ZPCT = 0;

        public MD_MACD_DIVTOP_VALS() {
            AddParam("ZPCT", "10", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            // Zig Zag
            FormulaData zz = ZIG(C, ZPCT);
            zz.Name = "ZZ";
            // Peak and Trough logic
            FormulaData turn1 = REF(zz, 2) < REF(zz, 1) & REF(zz, 1) > zz;
            turn1.Name = "turn1";
            // The negative offset shifts turn1 the other way by one bar, which lines the flag up
            // with the bar the pattern refers to.
            FormulaData Turn = REF(turn1, -1);
            Turn.Name = "Turn";

            // Price Values
            FormulaData priceval1 = VALUEWHEN(C, Turn);
            priceval1.Name = "pVal1";
            // The second argument of 2 picks the value from the second most recent turn, giving
            // the pair of peaks to compare.
            FormulaData priceval2 = VALUEWHEN(C, Turn, 2);
            priceval2.Name = "pVal2";
            FormulaData pricediff = priceval1 - priceval2;
            pricediff.Name = "pDiff";

            // The bracket text selects the MACD output of the MD_MACD formula, using that
            // formula's default parameters.
            FormulaData md = FML(@"MD_MACD[MACD]");
            md.Name = "MD";

            FormulaData mdval1 = VALUEWHEN(md, Turn);
            mdval1.Name = "mdVal1";
            FormulaData mdval2 = VALUEWHEN(md, Turn, 2);
            mdval2.Name = "mdVal2";
            FormulaData mddiff = mdval1 - mdval2;
            mddiff.Name = "mdDiff";
            // The clone is exported as DiffMD, while mddiff keeps its own name mdDiff.
            FormulaData mddiff2 = mddiff.Clone();
            mddiff2.Name = "DiffMD";
            // The price change is scaled by the size of the earlier peak. Peaks of 110 then 100
            // give 10 / 100 = 0.1.
            FormulaData diffprice = pricediff / ABS(priceval2);
            diffprice.Name = "DiffP";
            return new FormulaPackage(new FormulaData[] { Turn, mddiff2, diffprice }, "");
        }
        public override string LongName => "MACD Divergence Values";

        public override string Description => "";
    }

    /// <summary>
    /// Mirror of the peak version for zig-zag troughs. Its output names are the same, so only the
    /// turn test differs.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_MACD_DIVBOT_VALS : FormulaBase {
        public double ZPCT = 0;

        public MD_MACD_DIVBOT_VALS() {
            AddParam("ZPCT", "10", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            // Zig Zag
            FormulaData zz = ZIG(C, ZPCT);
            zz.Name = "ZZ";
            // Peak and Trough logic
            FormulaData turn1 = REF(zz, 2) > REF(zz, 1) & REF(zz, 1) < zz;
            turn1.Name = "turn1";
            FormulaData Turn = REF(turn1, -1);
            Turn.Name = "Turn";

            // Price Values
            FormulaData priceval1 = VALUEWHEN(C, Turn);
            priceval1.Name = "pVal1";
            FormulaData priceval2 = VALUEWHEN(C, Turn, 2);
            priceval2.Name = "pVal2";
            FormulaData pricediff = priceval1 - priceval2;
            pricediff.Name = "pDiff";

            FormulaData md = FML(@"MD_MACD[MACD]");
            md.Name = "MD";

            FormulaData mdval1 = VALUEWHEN(md, Turn);
            mdval1.Name = "mdVal1";
            FormulaData mdval2 = VALUEWHEN(md, Turn, 2);
            mdval2.Name = "mdVal2";
            FormulaData mddiff = mdval1 - mdval2;
            mddiff.Name = "mdDiff";
            FormulaData mddiff2 = mddiff.Clone();
            mddiff2.Name = "DiffMD";
            FormulaData diffprice = pricediff / ABS(priceval2);
            diffprice.Name = "DiffP";
            return new FormulaPackage(new FormulaData[] { Turn, mddiff2, diffprice }, "");
        }
        public override string LongName => "";

        public override string Description => "";
    }

    /// <summary>
    /// Counts bars since the MD_PEAK scan last fired, forwarding ZPCT.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_BARSSINCE_PEAK : FormulaBase {
        public double ZPCT = 0;

        public MD_BARSSINCE_PEAK() {
            AddParam("ZPCT", "10", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData bars_since_peak = BARSSINCE(FML("Scan.MD_PEAK(ZPCT)"));

            return new FormulaPackage(new FormulaData[] { bars_since_peak }, "");
        }

        public override string LongName => "";

        public override string Description => "";
    }

    /// <summary>
    /// Counts bars since the MD_TROUGH scan last fired, forwarding ZPCT.
    /// </summary>
    [UserCategory("MACD Divergence")]
    public class MD_BARSSINCE_TROUGH : FormulaBase {
        public double ZPCT = 0;

        public MD_BARSSINCE_TROUGH() {
            AddParam("ZPCT", "10", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData bars_since_trough = BARSSINCE(FML("Scan.MD_TROUGH(ZPCT)"));

            return new FormulaPackage(new FormulaData[] { bars_since_trough }, "");
        }

        public override string LongName => "";

        public override string Description => "";
    }
}

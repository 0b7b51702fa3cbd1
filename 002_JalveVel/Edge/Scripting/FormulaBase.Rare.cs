using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The less common functions (each called from fewer than ten script files): math on
    /// series, signal states, variable windows, regression lines, SAR and directional movement,
    /// date offsets and adaptive averages. The arithmetic is in RareKernels; the drawing calls
    /// are in FormulaBase.RareDrawing.cs, the functions that need the program's data in
    /// FormulaBase.DataHooks.cs and the expected-move cones in FormulaBase.Options.cs.
    /// </summary>
    public abstract partial class FormulaBase
    {
        #region Helpers

        /// <summary>The values of a series over n bars (a constant repeated, NaN past the end).</summary>
        private static double[] Over(FormulaData x, int n) => x is null ? NaNs(n) : x.ToArray(n);

        /// <summary>A column of the bars of the formula running on this thread.</summary>
        private static double[] Bars(string column) => Values(Column(CurrentProvider, column));

        /// <summary>The number of bars of the formula running on this thread.</summary>
        private static int BarCount => Bars("CLOSE").Length;

        /// <summary>Writes values into a series the script passed in to be filled.</summary>
        private static void Fill(FormulaData target, double[] values)
        {
            if (target is null)
                return;
            for (int i = 0; i < values.Length; i++)
                target[i] = values[i];
            for (int i = values.Length; i < target.Length; i++)
                target[i] = double.NaN;
        }

        #endregion

        #region Numbers as series

        /// <summary>The number as a series (a constant).</summary>
        public static FormulaData d(double p0) => new FormulaData(p0);

        /// <summary>The number as a series (a constant).</summary>
        public static FormulaData F(int p0) => new FormulaData(p0);

        /// <summary>The number as a series (a constant).</summary>
        public static FormulaData fd(int p0) => new FormulaData(p0);

        /// <summary>The number as a series (a constant).</summary>
        public static FormulaData AsNumber(double p0) => new FormulaData(p0);

        /// <summary>The number as a series (a constant); ParseData(double.NaN) is a series with no values.</summary>
        public static FormulaData ParseData(double p0) => new FormulaData(p0);

        /// <summary>The value of the series on bar p1 (NaN outside it), for loops over the bars.</summary>
        public static double __PrevAt(FormulaData p0, int p1) => p0 is null ? double.NaN : p0.Get(p1);

        /// <summary>Names the series and returns it.</summary>
        public static FormulaData SetFormulaDataName(FormulaData p0, string p1)
        {
            p0.Name = p1;
            return p0;
        }

        /// <summary>Applies drawing attributes to the series and returns it.</summary>
        public static FormulaData SetFormulaDataAttrs(FormulaData p0, string p1) => p0.SetAttrs(p1);

        /// <summary>A package holding the one series.</summary>
        public static FormulaPackage Package(FormulaData p0) => new FormulaPackage(new[] { p0 }, "");

        #endregion

        #region Math

        public static FormulaData ATAN(FormulaData p0) => FormulaData.Map(p0, Math.Atan);

        public static FormulaData SIN(FormulaData p0) => FormulaData.Map(p0, Math.Sin);

        public static FormulaData COS(FormulaData p0) => FormulaData.Map(p0, Math.Cos);

        /// <summary>Natural logarithm (NaN for values of 0 or less).</summary>
        public static FormulaData LN(FormulaData p0) => FormulaData.Map(p0, x => x > 0 ? Math.Log(x) : double.NaN);

        public static FormulaData FLOOR(FormulaData p0) => FormulaData.Map(p0, Math.Floor);

        /// <summary>The square of each value.</summary>
        public static FormulaData SQR(FormulaData p0) => FormulaData.Map(p0, x => x * x);

        public static FormulaData POW(FormulaData p0, double p1) => FormulaData.Map(p0, x => Math.Pow(x, p1));

        public static FormulaData POWER(FormulaData p0, int p1) => FormulaData.Map(p0, x => Math.Pow(x, p1));

        /// <summary>1 where the series has no value, 0 where it has one.</summary>
        public static FormulaData ISNAN(FormulaData p0) => FormulaData.Map(p0, x => double.IsNaN(x) ? 1 : 0);

        /// <summary>1 where the series has a value, 0 where it has none.</summary>
        public static FormulaData ISDEF(FormulaData p0) => FormulaData.Map(p0, x => double.IsNaN(x) ? 0 : 1);

        /// <summary>The series with p1 in place of its missing values.</summary>
        public static FormulaData CONVERTNAN(FormulaData p0, double p1) => FormulaData.Map(p0, x => double.IsNaN(x) ? p1 : x);

        /// <summary>1 where p1 &lt;= X &lt;= p2 (both ends included), 0 elsewhere.</summary>
        public static FormulaData BETWEEN(FormulaData p0, double p1, double p2)
        {
            double lo = Math.Min(p1, p2), hi = Math.Max(p1, p2);
            return FormulaData.Map(p0, x => double.IsNaN(x) ? double.NaN : (x >= lo && x <= hi ? 1 : 0));
        }

        /// <summary>The running product of X from the first bar (a missing factor counts as 1).</summary>
        public static FormulaData MUL(FormulaData p0) => new FormulaData(RareKernels.CumulativeProduct(Values(p0)));

        /// <summary>
        /// Compounded return of the per-bar fractional changes over the last p1 bars, or from the
        /// first bar when p1 is 0: changes of 0.1 and -0.1 give 1.1 * 0.9 - 1 = -0.01.
        /// </summary>
        public static FormulaData CUMULATIVE_RETURNS(FormulaData p0, double p1) => new FormulaData(RareKernels.CumulativeReturns(Values(p0), (int)p1));

        /// <summary>The mean of the series on each bar (a bar where one of them is missing has none).</summary>
        public static FormulaData AVG_PARALLEL(params FormulaData[] p0) => Parallel(p0, false);

        /// <summary>The population standard deviation across the series on each bar.</summary>
        public static FormulaData STD_PARALLEL(params FormulaData[] p0) => Parallel(p0, true);

        private static FormulaData Parallel(FormulaData[] series, bool std)
        {
            int n = BarsOf(series);
            var r = NaNs(n);
            for (int i = 0; i < n; i++)
            {
                double sum = 0, sum2 = 0;
                bool ok = series.Length > 0;
                foreach (FormulaData f in series)
                {
                    double v = f.Get(i);
                    if (double.IsNaN(v)) { ok = false; break; }
                    sum += v;
                    sum2 += v * v;
                }
                if (!ok) continue;
                double mean = sum / series.Length;
                r[i] = std ? Math.Sqrt(Math.Max(0, sum2 / series.Length - mean * mean)) : mean;
            }
            return new FormulaData(r);
        }

        #endregion

        #region Signals and states

        /// <summary>
        /// 1 from a bar where A is true until a bar where B is true, then 0 until A again; a bar
        /// where neither holds keeps the last state, and before A first fires it is 0.
        /// </summary>
        public static FormulaData EXTENDSIGNAL(FormulaData p0, FormulaData p1)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.ExtendSignal(Over(p0, n), Over(p1, n)));
        }

        /// <summary>How many bars in a row X has been true, this bar included (0 where it is false).</summary>
        public static FormulaData SIGNALLENGTH(FormulaData p0) => new FormulaData(RareKernels.SignalLength(Values(p0)));

        /// <summary>
        /// 1 on a bar where the trigger holds after the setup armed on an earlier bar, as long as
        /// the reset has not cleared it since; firing clears it too.
        /// </summary>
        public static FormulaData SIGNALWHEN(FormulaData p0, FormulaData p1, FormulaData p2)
        {
            int n = BarsOf(p0, p1, p2);
            return new FormulaData(RareKernels.SignalWhen(Over(p0, n), Over(p1, n), Over(p2, n)));
        }

        /// <summary>1 where A crosses above B after having been below B on each of the p2 bars before.</summary>
        public static FormulaData LONGCROSS(FormulaData p0, FormulaData p1, int p2)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.LongCross(Over(p0, n), Over(p1, n), p2));
        }

        /// <summary>1 on the last bar where X has a value, 0 on the others.</summary>
        public static FormulaData ISLASTVALUE(FormulaData p0) => new FormulaData(RareKernels.IsLastValue(Values(p0)));

        /// <summary>Bars since the p1-th most recent bar where cond was true (1 is the latest).</summary>
        public static FormulaData BARSSINCEN(FormulaData p0, double p1) => new FormulaData(RareKernels.BarsSinceN(Values(p0), (int)p1));

        /// <summary>Bars since cond was last true.</summary>
        public static FormulaData BARSSINCEN(FormulaData p0) => BARSSINCEN(p0, 1);

        /// <summary>Bars from each bar ahead to the next bar where cond is true (0 on it); p1 where none follows.</summary>
        public static FormulaData BARSPRIOR(FormulaData p0, double p1) => new FormulaData(RareKernels.BarsPrior(Values(p0), p1));

        /// <summary>X on the next bar, this one included, where cond is true (the mirror of VALUEWHEN).</summary>
        public static FormulaData FUTUREVALUEWHEN(FormulaData p0, FormulaData p1)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.FutureValueWhen(Over(p0, n), Over(p1, n)));
        }

        /// <summary>
        /// X from the most recent earlier bar where K had the value it has on this bar, so a
        /// figure taken at a bar count to expiry holds steady through one expiry cycle.
        /// </summary>
        public static FormulaData VALUEWHENLASTSAME(FormulaData p0, FormulaData p1)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.ValueWhenLastSame(Over(p0, n), Over(p1, n)));
        }

        /// <summary>
        /// The state of a long system that scales in: each entry bar adds a unit up to p2, an exit
        /// bar closes the position. 0 when flat, else the units held.
        /// </summary>
        public static FormulaData SCALEINLT(FormulaData p0, FormulaData p1, double p2)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.ScaleIn(Over(p0, n), Over(p1, n), (int)p2));
        }

        /// <summary>
        /// The TPS long position: the first entry opens it and the second to fourth entries each
        /// add a unit in that order; the exit closes it. 0 when flat, else the units held (1 to 4).
        /// </summary>
        public static FormulaData TPSLONG(FormulaData p0, FormulaData p1, FormulaData p2, FormulaData p3, FormulaData p4) => Tps(p0, p1, p2, p3, p4);

        /// <summary>The TPS short position, as TPSLONG: 0 when flat, else the units held.</summary>
        public static FormulaData TPSSHORT(FormulaData p0, FormulaData p1, FormulaData p2, FormulaData p3, FormulaData p4) => Tps(p0, p1, p2, p3, p4);

        private static FormulaData Tps(FormulaData e1, FormulaData e2, FormulaData e3, FormulaData e4, FormulaData exit)
        {
            int n = BarsOf(e1, e2, e3, e4, exit);
            return new FormulaData(RareKernels.Tps(new[] { Over(e1, n), Over(e2, n), Over(e3, n), Over(e4, n) }, Over(exit, n)));
        }

        #endregion

        #region Windows

        /// <summary>Bars back to the highest X of the last p1 bars (0 when it is this bar; the latest wins a tie).</summary>
        public static FormulaData HHVBARS(FormulaData p0, double p1) => new FormulaData(RareKernels.ExtremeBars(Values(p0), (int)p1, true));

        /// <summary>Bars back to the lowest X of the last p1 bars.</summary>
        public static FormulaData LLVBARS(FormulaData p0, double p1) => new FormulaData(RareKernels.ExtremeBars(Values(p0), (int)p1, false));

        /// <summary>Where X sits in its p1-bar range: 0 at the lowest value, 100 at the highest.</summary>
        public static FormulaData PCTRANKRANGE(FormulaData p0, double p1) => new FormulaData(RareKernels.PctRankRange(Values(p0), (int)p1));

        /// <summary>Sum of X over the last N bars, N read on each bar (0 for N = 0).</summary>
        public static FormulaData SUMVN(FormulaData p0, FormulaData p1) => VariableWindow(p0, p1, 0);

        /// <summary>Number of bars where X is true among the last N bars, N read on each bar.</summary>
        public static FormulaData COUNTVN(FormulaData p0, FormulaData p1) => VariableWindow(p0, p1, 1);

        /// <summary>Highest X over the last N bars, N read on each bar.</summary>
        public static FormulaData HHVVN(FormulaData p0, FormulaData p1) => VariableWindow(p0, p1, 2);

        private static FormulaData VariableWindow(FormulaData x, FormulaData len, int kind)
        {
            int n = BarsOf(x, len);
            return new FormulaData(RareKernels.VariableWindow(Over(x, n), Over(len, n), kind));
        }

        /// <summary>REF with an offset read on each bar: X from N bars back (N &lt; 0 reads ahead).</summary>
        public static FormulaData REFV(FormulaData p0, FormulaData p1) => REF(p0, p1);

        /// <summary>Pearson correlation of A and B over the last p2 bars, -1 to 1.</summary>
        public static FormulaData CORRELATION(FormulaData p0, FormulaData p1, double p2)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.Correlation(Over(p0, n), Over(p1, n), (int)p2));
        }

        /// <summary>Pearson correlation of A and B over the bars dated from p2 to p3 (OLE dates), on every bar.</summary>
        public static FormulaData CORRELATETODATE(FormulaData p0, FormulaData p1, double p2, double p3)
        {
            int n = BarsOf(p0, p1);
            double[] dates = Bars("DATE");
            int from = RareKernels.FirstBarOnOrAfter(dates, p2), to = from;
            while (from >= 0 && to + 1 < dates.Length && Math.Floor(dates[to + 1]) <= Math.Floor(p3))
                to++;
            double r = from < 0 ? double.NaN : RareKernels.Pearson(Over(p0, n), Over(p1, n), from, to);
            var result = new double[n];
            for (int i = 0; i < n; i++)
                result[i] = r;
            return new FormulaData(result);
        }

        #endregion

        #region Linear regression

        /// <summary>The p1-bar regression line through the last p1 bars, drawn on those bars.</summary>
        public static FormulaData LR(FormulaData p0, double p1) => new FormulaData(RareKernels.LineOverWindow(Values(p0), (int)p1, 0));

        /// <summary>The p1-bar regression line ending p2 bars before the last bar, drawn on those bars.</summary>
        public static FormulaData LRL(FormulaData p0, double p1, double p2) => new FormulaData(RareKernels.LineOverWindow(Values(p0), (int)p1, (int)p2));

        /// <summary>LRL with the length and the offset taken from the series' last values.</summary>
        public static FormulaData LRL(FormulaData p0, FormulaData p1, FormulaData p2) => LRL(p0, p1.LASTVALUE, p2.LASTVALUE);

        /// <summary>
        /// The end value of the p1-bar regression line on each bar (as LRC), writing into p2 the
        /// standard deviation of X around that line on each bar.
        /// </summary>
        public static FormulaData LRCWSD(FormulaData p0, double p1, FormulaData p2)
        {
            RareKernels.EndValueWithSd(Values(p0), (int)p1, out double[] end, out double[] sd);
            Fill(p2, sd);
            return new FormulaData(end);
        }

        /// <summary>Root mean square of A - B over the last N bars.</summary>
        public static FormulaData DEVIATION(FormulaData p0, FormulaData p1, FormulaData p2)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.Deviation(Over(p0, n), Over(p1, n), Over(p2, n)));
        }

        public static FormulaData DEVIATION(FormulaData p0, FormulaData p1, double p2) => DEVIATION(p0, p1, new FormulaData(p2));

        /// <summary>The p1-bar regression slope as a fraction of the line's end value (0.01 = 1% a bar).</summary>
        public static FormulaData SLOPELRP(FormulaData p0, double p1) => new FormulaData(RareKernels.SlopePct(Values(p0), (int)p1));

        #endregion

        #region Directional movement and SAR

        /// <summary>Plus directional movement (H - H[1] when it beats L[1] - L and is positive) smoothed over p2 bars (Wilder).</summary>
        public static FormulaData PDM(FormulaData p0, FormulaData p1, double p2) => Dm(p0, p1, p2, true);

        /// <summary>Minus directional movement (L[1] - L when it beats H - H[1] and is positive) smoothed over p2 bars.</summary>
        public static FormulaData MDM(FormulaData p0, FormulaData p1, double p2) => Dm(p0, p1, p2, false);

        private static FormulaData Dm(FormulaData high, FormulaData low, double n, bool plus)
        {
            int len = BarsOf(high, low);
            return SMA(new FormulaData(RareKernels.DirectionalMove(Over(high, len), Over(low, len), plus)), n);
        }

        /// <summary>
        /// Average directional index (Wilder) over p3 bars: the smoothed DX, where
        /// DX = 100 * |+DI - -DI| / (+DI + -DI) and the DIs are the smoothed directional
        /// movements over the smoothed true range.
        /// </summary>
        public static FormulaData ADX(FormulaData p0, FormulaData p1, FormulaData p2, int p3)
        {
            int n = BarsOf(p0, p1, p2);
            double[] h = Over(p0, n), l = Over(p1, n), c = Over(p2, n);
            var tr = NaNs(n);
            for (int i = 0; i < n; i++)
            {
                double range = h[i] - l[i];
                tr[i] = i == 0 || double.IsNaN(c[i - 1]) ? range
                    : Math.Max(range, Math.Max(Math.Abs(h[i] - c[i - 1]), Math.Abs(l[i] - c[i - 1])));
            }
            FormulaData atr = SMA(new FormulaData(tr), p3);
            FormulaData pdi = 100 * Dm(p0, p1, p3, true) / atr, mdi = 100 * Dm(p0, p1, p3, false) / atr;
            return SMA(100 * ABS(pdi - mdi) / (pdi + mdi), p3);
        }

        /// <summary>Parabolic SAR (Wilder) of the bars with acceleration step p0 and cap p1 (0.02 and 0.2 usually).</summary>
        public static FormulaData PSAR(double p0, double p1)
        {
            RareKernels.ParabolicSar(Bars("HIGH"), Bars("LOW"), p0, p1, out double[] sar, out _);
            return new FormulaData(sar);
        }

        /// <summary>Parabolic SAR of a single series (its value standing for both high and low).</summary>
        public static FormulaData PSAR_F(FormulaData p0, double p1, double p2)
        {
            double[] x = Values(p0);
            RareKernels.ParabolicSar(x, x, p1, p2, out double[] sar, out _);
            return new FormulaData(sar);
        }

        /// <summary>
        /// SAR(N, STEP, MAXP) with the step and the cap in percent (2 and 20 mean 0.02 and 0.2):
        /// the first N bars give the starting side and extreme.
        /// </summary>
        public static FormulaData SAR(double p0, double p1, double p2)
        {
            RareKernels.SarN(Bars("HIGH"), Bars("LOW"), Bars("CLOSE"), (int)p0, p1, p2, out double[] sar, out _);
            return new FormulaData(sar);
        }

        /// <summary>
        /// 1 on the bar where SAR(N, STEP, MAXP) flips from above the price to below it, -1 where
        /// it flips from below to above, 0 otherwise.
        /// </summary>
        public static FormulaData SARTURN(double p0, double p1, double p2)
        {
            RareKernels.SarN(Bars("HIGH"), Bars("LOW"), Bars("CLOSE"), (int)p0, p1, p2, out _, out double[] dir);
            return new FormulaData(RareKernels.Turns(dir));
        }

        /// <summary>Zig-zag through the lows p0 and highs p1 with reversals of p2 percent.</summary>
        public FormulaData ZIGP(FormulaData p0, FormulaData p1, double p2) => ZIGP(p0, p1, p2, p2);

        /// <summary>Zig-zag through the lows p0 and highs p1: a rise of p2 percent turns it up, a fall of p3 percent down.</summary>
        public FormulaData ZIGP(FormulaData p0, FormulaData p1, double p2, double p3)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.ZigZag(Over(p0, n), Over(p1, n), p2, p3));
        }

        /// <summary>Ron Black's swing line of the bars: the highest low of an up swing, the lowest high of a down swing.</summary>
        public static FormulaData SWINGLINE() => new FormulaData(RareKernels.SwingLine(Bars("HIGH"), Bars("LOW")));

        #endregion

        #region Recursions and averages

        /// <summary>X = A * X[1] + B, with X before the first bar = p2.</summary>
        public static FormulaData RECUR(FormulaData p0, FormulaData p1, int p2)
        {
            int n = BarsOf(p0, p1);
            return new FormulaData(RareKernels.Recur(Over(p0, n), Over(p1, n), p2));
        }

        /// <summary>X = A1 * X[1] + A2 * X[2] + B, with the values before the first bar = p3.</summary>
        public static FormulaData RECUR2(FormulaData p0, FormulaData p1, FormulaData p2, int p3)
        {
            int n = BarsOf(p0, p1, p2);
            return new FormulaData(RareKernels.Recur2(Over(p0, n), Over(p1, n), Over(p2, n), p3));
        }

        /// <summary>Smoothed moving average: the p1-bar mean, then (SMMA[1] * (p1 - 1) + X) / p1.</summary>
        public static FormulaData SMMA(FormulaData p0, double p1) => new FormulaData(RareKernels.Smma(Values(p0), (int)p1));

        /// <summary>Ehlers' three-pole Butterworth low-pass filter of X with the cutoff period p1.</summary>
        public static FormulaData BUTTERWORTHFILTER_3POLE(FormulaData p0, double p1) => new FormulaData(RareKernels.Butterworth3(Values(p0), p1));

        /// <summary>
        /// Chande's variable index dynamic average: VIDYA = K * X + (1 - K) * VIDYA[1] with
        /// K = p2 * STDP(X, p1) / MA(STDP(X, p1), p1).
        /// </summary>
        public static FormulaData VIDYA(FormulaData p0, double p1, double p2)
        {
            FormulaData sd = STDP(p0, p1);
            FormulaData k = p2 * sd / MA(sd, p1);
            int n = BarsOf(p0);
            return new FormulaData(RareKernels.AdaptiveAverage(Over(p0, n), Over(k, n)));
        }

        /// <summary>
        /// Apirine's adaptive moving average of the close: over the p0-bar range,
        /// MLTP = |(C - LLV(L)) - (HHV(H) - C)| / (HHV(H) - LLV(L)),
        /// SSC = MLTP * (2 / (fast + 1) - 2 / (slow + 1)) + 2 / (slow + 1), and
        /// AMA = AMA[1] + SSC^2 * (C - AMA[1]).
        /// </summary>
        public static FormulaData AMA(double p0, double p1, double p2)
        {
            IDataProvider dp = CurrentProvider;
            FormulaData c = Column(dp, "CLOSE"), hh = HHV(Column(dp, "HIGH"), p0), ll = LLV(Column(dp, "LOW"), p0);
            FormulaData mltp = ABS((c - ll) - (hh - c)) / (hh - ll);
            FormulaData ssc = mltp * (2 / (p1 + 1) - 2 / (p2 + 1)) + 2 / (p2 + 1);
            int n = BarsOf(c);
            return new FormulaData(RareKernels.AdaptiveAverage(Over(c, n), Over(ssc * ssc, n)));
        }

        /// <summary>
        /// Volume-weighted average price anchored at the bars where start is true: the typical
        /// price (H + L + C) / 3 weighted by volume from the latest such bar on.
        /// </summary>
        public static FormulaData AVWAP(FormulaData p0)
        {
            double[] h = Bars("HIGH"), l = Bars("LOW"), c = Bars("CLOSE"), v = Bars("VOLUME");
            return new FormulaData(RareKernels.AnchoredVwap(h, l, c, v, Over(p0, c.Length)));
        }

        #endregion

        #region Dates

        /// <summary>The date year/month/day as an OLE automation date (the form DATE has), a constant.</summary>
        public static FormulaData OADATE(double p0, double p1, double p2) => new FormulaData(RareKernels.OaDate(p0, p1, p2));

        /// <summary>Bars back from the last bar to the first bar dated on or after the date (per bar).</summary>
        public static FormulaData DATEOFFSET(FormulaData p0)
        {
            double[] dates = Bars("DATE");
            return new FormulaData(RareKernels.DateOffset(dates, Over(p0, dates.Length)));
        }

        /// <summary>Bars back from the last bar to the first bar dated on or after the date.</summary>
        public static FormulaData DATEOFFSET(double p0) => DATEOFFSET(new FormulaData(p0));

        /// <summary>The date of the last bar where cond is true, on every bar (NaN when it never is).</summary>
        public static FormulaData DATELASTTRUE(FormulaData p0, FormulaData p1)
        {
            double[] dates = Bars("DATE"), cond = Over(p1, dates.Length);
            double date = double.NaN;
            for (int i = cond.Length - 1; i >= 0 && double.IsNaN(date); i--)
                if (RareKernels.True(cond[i]))
                    date = dates[i];
            var r = new double[Math.Max(BarsOf(p0), dates.Length)];
            for (int i = 0; i < r.Length; i++)
                r[i] = date;
            return new FormulaData(r);
        }

        /// <summary>X as of p1 calendar days before each bar's date (the last bar dated on or before that day).</summary>
        public static FormulaData REFCDAYS(FormulaData p0, FormulaData p1)
        {
            double[] dates = Bars("DATE");
            return new FormulaData(RareKernels.RefCalendarDays(Over(p0, dates.Length), dates, Over(p1, dates.Length)));
        }

        public static FormulaData REFCDAYS(FormulaData p0, double p1) => REFCDAYS(p0, new FormulaData(p1));

        /// <summary>
        /// Calendar days ahead of each bar as a number of bars: the bars dated within that many
        /// days; past the last bar the weekdays are counted.
        /// </summary>
        public static FormulaData DAYSTOBARS(FormulaData p0)
        {
            double[] dates = Bars("DATE");
            return new FormulaData(RareKernels.DaysToBars(dates, Over(p0, dates.Length)));
        }

        /// <summary>1 on the last bar before month p0, day p1 of each year.</summary>
        public static FormulaData LAST_BAR_BEFORE_DATE(double p0, double p1) => new FormulaData(RareKernels.LastBarBeforeDate(Bars("DATE"), (int)p0, (int)p1));

        #endregion

        #region Seasonality and trend lines

        /// <summary>
        /// Month-of-year figures of the close over the last p1 years (all years for 0), written
        /// into the 36 series passed in month order, each as the average monthly change in
        /// percent, the number of years the month rose and the number it fell (on every bar).
        /// Returns the close.
        /// </summary>
        public static FormulaData CYCLICMONTHALL(FormulaData p0, double p1, params FormulaData[] p2)
        {
            double[] dates = Bars("DATE");
            double[][] stats = RareKernels.MonthStats(dates, Over(p0, dates.Length), (int)p1);
            FillStats(stats, p2, dates.Length);
            return p0;
        }

        /// <summary>
        /// Forward seasonal figures from the last bar's calendar day over the earlier years, for
        /// two weeks and one to six months ahead, written into the 21 series passed (average
        /// change in percent, years up, years down, per horizon). Returns the close.
        /// </summary>
        public static FormulaData CYCLICDATAFROM(FormulaData p0, params FormulaData[] p1)
        {
            double[] dates = Bars("DATE");
            FillStats(RareKernels.ForwardStats(dates, Over(p0, dates.Length)), p1, dates.Length);
            return p0;
        }

        private static void FillStats(double[][] stats, FormulaData[] outputs, int n)
        {
            for (int k = 0; k < outputs.Length && k / 3 < stats.Length; k++)
            {
                var v = new double[n];
                for (int i = 0; i < n; i++)
                    v[i] = stats[k / 3][k % 3];
                Fill(outputs[k], v);
            }
        }

        /// <summary>
        /// Upper and lower trend lines of X over the length between p1 and p2 bars that fits best
        /// (the smallest error per bar), ending p3 bars before the last bar; p4 fits the logarithms,
        /// p5 measures the error as the mean instead of the largest distance. The result carries
        /// the sub-series "UPPER", "LOWER", "SLOPE", "LENGTH" and "ERROR".
        /// </summary>
        public static FormulaData TRENDLINES_AUTO_LENGTH(FormulaData p0, FormulaData p1, FormulaData p2, FormulaData p3, FormulaData p4, FormulaData p5)
        {
            double[] x = Values(p0);
            int min = (int)p1.LASTVALUE, max = (int)p2.LASTVALUE, offset = (int)p3.LASTVALUE;
            bool useLog = RareKernels.True(p4.LASTVALUE), useAvg = RareKernels.True(p5.LASTVALUE);
            int best = -1;
            double bestError = double.MaxValue;
            for (int len = Math.Max(2, min); len <= max; len++)
                if (RareKernels.TrendLines(x, len, offset, useLog, useAvg, out _, out _, out _, out double error) && error < bestError)
                {
                    bestError = error;
                    best = len;
                }
            return TrendLineResult(x, Math.Max(best, 0), offset, useLog, useAvg);
        }

        /// <summary>Upper and lower trend lines of X over p1 bars, as TRENDLINES_AUTO_LENGTH with one length.</summary>
        public static FormulaData TRENDLINES_FIXED_LENGTH(FormulaData p0, FormulaData p1, FormulaData p2, FormulaData p3, FormulaData p4)
        {
            return TrendLineResult(Values(p0), (int)p1.LASTVALUE, (int)p2.LASTVALUE, RareKernels.True(p3.LASTVALUE), RareKernels.True(p4.LASTVALUE));
        }

        private static FormulaData TrendLineResult(double[] x, int length, int offset, bool useLog, bool useAvg)
        {
            RareKernels.TrendLines(x, length, offset, useLog, useAvg, out double[] upper, out double[] lower, out double slope, out double error);
            var result = new FormulaData(upper);
            result.SetSubData("UPPER", new FormulaData(upper));
            result.SetSubData("LOWER", new FormulaData(lower));
            result.SetSubData("SLOPE", new FormulaData(slope));
            result.SetSubData("LENGTH", new FormulaData(length));
            result.SetSubData("ERROR", new FormulaData(error));
            // Both lines come from the one fit, so each has its slope, length and error; TMPL_TRENDLINE_VALS
            // reads them per line (UPPER_SLOPE ... LOWER_ERROR), each its own series so it can be named.
            foreach (string side in new[] { "UPPER_", "LOWER_" })
                foreach (string key in new[] { "SLOPE", "LENGTH", "ERROR" })
                    result.SetSubData(side + key, result[key].Clone());
            return result;
        }

        #endregion
    }
}

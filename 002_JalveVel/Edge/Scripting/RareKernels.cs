using System;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The bar-by-bar arithmetic behind the less common FormulaBase functions (FormulaBase.Rare.cs),
    /// on plain arrays: one value a bar, NaN for "no value". A window that reaches before the
    /// first bar gives NaN; a condition is true where its value is neither 0 nor NaN.
    /// </summary>
    internal static class RareKernels
    {
        private const double NaN = double.NaN;

        public static bool True(double v) => !double.IsNaN(v) && v != 0;

        public static double[] NaNs(int n)
        {
            var r = new double[n];
            for (int i = 0; i < n; i++) r[i] = NaN;
            return r;
        }

        #region directional movement and SAR

        /// <summary>Wilder's smoothing: the first value is the mean of the first n valid values,
        /// then prev + (x - prev) / n.</summary>
        public static double[] Wilder(double[] x, int n)
        {
            var r = NaNs(x.Length);
            if (n < 1) n = 1;
            int count = 0;
            double sum = 0, prev = NaN;
            for (int i = 0; i < x.Length; i++)
            {
                if (double.IsNaN(x[i]))
                    continue;
                if (count < n)
                {
                    sum += x[i];
                    count++;
                    if (count == n)
                        r[i] = prev = sum / n;
                    continue;
                }
                r[i] = prev = prev + (x[i] - prev) / n;
            }
            return r;
        }

        /// <summary>The one-bar directional movement: +DM (plus) or -DM, 0 when the other side
        /// moved more or neither moved outward.</summary>
        public static double[] DirectionalMove(double[] h, double[] l, bool plus)
        {
            var r = NaNs(h.Length);
            for (int i = 1; i < h.Length; i++)
            {
                double up = h[i] - h[i - 1], down = l[i - 1] - l[i];
                if (double.IsNaN(up) || double.IsNaN(down))
                    continue;
                r[i] = plus ? (up > down && up > 0 ? up : 0) : (down > up && down > 0 ? down : 0);
            }
            return r;
        }

        /// <summary>
        /// Wilder's parabolic stop and reverse from bar start on (earlier bars NaN). sar holds
        /// the stop for each bar and dir the side it stands on (1 long: stop under the bar, -1
        /// short). The first side is long unless the second bar moved further down than up;
        /// the first stop is the first bar's low (long) or high (short).
        /// </summary>
        public static void Sar(double[] h, double[] l, double step, double max, int start,
            bool initialLong, double initialSar, double initialEp, out double[] sar, out double[] dir)
        {
            int n = h.Length;
            sar = NaNs(n);
            dir = NaNs(n);
            if (start < 1 || start >= n)
                return;
            bool isLong = initialLong;
            double s = initialSar, ep = initialEp, af = step;
            double newHigh = h[start], newLow = l[start];
            for (int today = start; today < n; today++)
            {
                double prevLow = newLow, prevHigh = newHigh;
                newLow = l[today];
                newHigh = h[today];
                if (isLong)
                {
                    if (newLow <= s)
                    {
                        isLong = false;
                        s = ep;
                        if (s < prevHigh) s = prevHigh;
                        if (s < newHigh) s = newHigh;
                        sar[today] = s;
                        dir[today] = -1;
                        af = step;
                        ep = newLow;
                        s = s + af * (ep - s);
                        if (s < prevHigh) s = prevHigh;
                        if (s < newHigh) s = newHigh;
                    }
                    else
                    {
                        sar[today] = s;
                        dir[today] = 1;
                        if (newHigh > ep)
                        {
                            ep = newHigh;
                            af = Math.Min(af + step, max);
                        }
                        s = s + af * (ep - s);
                        if (s > prevLow) s = prevLow;
                        if (s > newLow) s = newLow;
                    }
                }
                else
                {
                    if (newHigh >= s)
                    {
                        isLong = true;
                        s = ep;
                        if (s > prevLow) s = prevLow;
                        if (s > newLow) s = newLow;
                        sar[today] = s;
                        dir[today] = 1;
                        af = step;
                        ep = newHigh;
                        s = s + af * (ep - s);
                        if (s > prevLow) s = prevLow;
                        if (s > newLow) s = newLow;
                    }
                    else
                    {
                        sar[today] = s;
                        dir[today] = -1;
                        if (newLow < ep)
                        {
                            ep = newLow;
                            af = Math.Min(af + step, max);
                        }
                        s = s + af * (ep - s);
                        if (s < prevHigh) s = prevHigh;
                        if (s < newHigh) s = newHigh;
                    }
                }
            }
        }

        /// <summary>The parabolic SAR with the usual start: from the first two bars with values,
        /// long unless the second bar's down move beat its up move.</summary>
        public static void ParabolicSar(double[] h, double[] l, double step, double max, out double[] sar, out double[] dir)
        {
            int first = 0;
            while (first + 1 < h.Length && (double.IsNaN(h[first]) || double.IsNaN(l[first]) || double.IsNaN(h[first + 1]) || double.IsNaN(l[first + 1])))
                first++;
            if (first + 1 >= h.Length)
            {
                sar = NaNs(h.Length);
                dir = NaNs(h.Length);
                return;
            }
            int start = first + 1;
            double up = h[start] - h[first], down = l[first] - l[start];
            bool isLong = !(down > 0 && down > up);
            Sar(h, l, step, max, start, isLong, isLong ? l[first] : h[first], isLong ? h[start] : l[start], out sar, out dir);
        }

        /// <summary>
        /// SAR(N, S, M) with the step and the cap in percent: the first N bars set the start. The
        /// side is long when the close rose over them, and the first stop is their lowest low
        /// (long) or highest high (short), the first extreme their highest high or lowest low.
        /// </summary>
        public static void SarN(double[] h, double[] l, double[] c, int n, double stepPct, double maxPct, out double[] sar, out double[] dir)
        {
            if (n < 1) n = 1;
            int len = h.Length;
            if (n >= len)
            {
                sar = NaNs(len);
                dir = NaNs(len);
                return;
            }
            double hh = double.MinValue, ll = double.MaxValue;
            for (int i = 0; i < n; i++)
            {
                if (h[i] > hh) hh = h[i];
                if (l[i] < ll) ll = l[i];
            }
            bool isLong = !(c[n - 1] < c[0]);
            Sar(h, l, stepPct / 100.0, maxPct / 100.0, n, isLong, isLong ? ll : hh, isLong ? hh : ll, out sar, out dir);
        }

        /// <summary>1 on the bar the SAR side turns long (stop now under price), -1 when it turns
        /// short, 0 otherwise.</summary>
        public static double[] Turns(double[] dir)
        {
            var r = NaNs(dir.Length);
            for (int i = 0; i < dir.Length; i++)
            {
                if (double.IsNaN(dir[i]))
                    continue;
                double prev = i > 0 ? dir[i - 1] : NaN;
                r[i] = double.IsNaN(prev) || prev == dir[i] ? 0 : dir[i];
            }
            return r;
        }

        #endregion

        #region windows

        /// <summary>Bars back to the highest (or lowest) value of the last n bars including the
        /// current one; the latest bar wins a tie. n &lt;= 0 looks back to the first bar.</summary>
        public static double[] ExtremeBars(double[] x, int n, bool highest)
        {
            var r = NaNs(x.Length);
            for (int i = 0; i < x.Length; i++)
            {
                int from = n <= 0 ? 0 : i - n + 1;
                if (from < 0)
                    continue;
                int best = -1;
                for (int j = i; j >= from; j--)
                {
                    if (double.IsNaN(x[j]))
                        continue;
                    if (best < 0 || (highest ? x[j] > x[best] : x[j] < x[best]))
                        best = j;
                }
                if (best >= 0)
                    r[i] = i - best;
            }
            return r;
        }

        /// <summary>Where x sits in its n-bar range, 0 at the low to 100 at the high.</summary>
        public static double[] PctRankRange(double[] x, int n)
        {
            var r = NaNs(x.Length);
            if (n < 1) n = 1;
            for (int i = n - 1; i < x.Length; i++)
            {
                double hi = double.MinValue, lo = double.MaxValue;
                bool any = false;
                for (int j = i - n + 1; j <= i; j++)
                {
                    if (double.IsNaN(x[j])) continue;
                    any = true;
                    hi = Math.Max(hi, x[j]);
                    lo = Math.Min(lo, x[j]);
                }
                if (any && !double.IsNaN(x[i]) && hi > lo)
                    r[i] = (x[i] - lo) / (hi - lo) * 100;
            }
            return r;
        }

        /// <summary>Sum (kind 0), count of true bars (1) or highest value (2) over a window whose
        /// length is read on each bar. A window of 0 bars sums and counts to 0 and has no high.</summary>
        public static double[] VariableWindow(double[] x, double[] n, int kind)
        {
            var r = NaNs(x.Length);
            for (int i = 0; i < x.Length; i++)
            {
                if (double.IsNaN(n[i]))
                    continue;
                int len = (int)Math.Floor(n[i]);
                if (i - len + 1 < 0)
                    continue;
                double acc = kind == 2 ? NaN : 0;
                for (int j = i - len + 1; j <= i; j++)
                {
                    double v = x[j];
                    if (kind == 0) { if (!double.IsNaN(v)) acc += v; }
                    else if (kind == 1) { if (True(v)) acc++; }
                    else if (!double.IsNaN(v) && (double.IsNaN(acc) || v > acc)) acc = v;
                }
                r[i] = acc;
            }
            return r;
        }

        /// <summary>Pearson correlation of x and y over the last n bars (NaN if any is missing
        /// or either side is flat).</summary>
        public static double[] Correlation(double[] x, double[] y, int n)
        {
            var r = NaNs(x.Length);
            if (n < 2) return r;
            for (int i = n - 1; i < x.Length; i++)
                r[i] = Pearson(x, y, i - n + 1, i);
            return r;
        }

        public static double Pearson(double[] x, double[] y, int from, int to)
        {
            double sx = 0, sy = 0, sxx = 0, syy = 0, sxy = 0;
            int k = 0;
            for (int j = from; j <= to; j++)
            {
                if (j < 0 || j >= x.Length || j >= y.Length) continue;
                if (double.IsNaN(x[j]) || double.IsNaN(y[j])) return NaN;
                sx += x[j]; sy += y[j]; sxx += x[j] * x[j]; syy += y[j] * y[j]; sxy += x[j] * y[j];
                k++;
            }
            if (k < 2) return NaN;
            double cov = sxy - sx * sy / k, vx = sxx - sx * sx / k, vy = syy - sy * sy / k;
            if (vx <= 0 || vy <= 0) return NaN;
            return cov / Math.Sqrt(vx * vy);
        }

        #endregion

        #region linear regression

        /// <summary>Least-squares line through x over bars from..to (bar from is t = 0): false
        /// when a value is missing.</summary>
        public static bool Fit(double[] x, int from, int to, out double slope, out double intercept)
        {
            slope = intercept = NaN;
            int k = to - from + 1;
            if (from < 0 || to >= x.Length || k < 1)
                return false;
            double st = 0, sx = 0, stt = 0, stx = 0;
            for (int j = 0; j < k; j++)
            {
                double v = x[from + j];
                if (double.IsNaN(v)) return false;
                st += j; sx += v; stt += (double)j * j; stx += j * v;
            }
            double d = k * stt - st * st;
            slope = d == 0 ? 0 : (k * stx - st * sx) / d;
            intercept = (sx - slope * st) / k;
            return true;
        }

        /// <summary>The n-bar regression line ending `back` bars before the last bar, drawn on
        /// those n bars only.</summary>
        public static double[] LineOverWindow(double[] x, int n, int back)
        {
            var r = NaNs(x.Length);
            int to = x.Length - 1 - back, from = to - n + 1;
            if (n < 1 || from < 0 || to >= x.Length)
                return r;
            if (Fit(x, from, to, out double slope, out double intercept))
                for (int j = 0; j < n; j++)
                    r[from + j] = intercept + slope * j;
            return r;
        }

        /// <summary>On each bar, the end value of the n-bar regression line and the standard
        /// deviation of the closes around that line.</summary>
        public static void EndValueWithSd(double[] x, int n, out double[] end, out double[] sd)
        {
            end = NaNs(x.Length);
            sd = NaNs(x.Length);
            if (n < 1) return;
            for (int i = n - 1; i < x.Length; i++)
            {
                if (!Fit(x, i - n + 1, i, out double slope, out double intercept))
                    continue;
                double ss = 0;
                for (int j = 0; j < n; j++)
                {
                    double e = x[i - n + 1 + j] - (intercept + slope * j);
                    ss += e * e;
                }
                end[i] = intercept + slope * (n - 1);
                sd[i] = Math.Sqrt(ss / n);
            }
        }

        /// <summary>The n-bar regression slope as a fraction of the line's end value.</summary>
        public static double[] SlopePct(double[] x, int n)
        {
            var r = NaNs(x.Length);
            if (n < 2) return r;
            for (int i = n - 1; i < x.Length; i++)
                if (Fit(x, i - n + 1, i, out double slope, out double intercept))
                {
                    double end = intercept + slope * (n - 1);
                    if (end != 0)
                        r[i] = slope / end;
                }
            return r;
        }

        /// <summary>Root mean square of a - b over the last n bars (n read on each bar).</summary>
        public static double[] Deviation(double[] a, double[] b, double[] n)
        {
            var r = NaNs(a.Length);
            for (int i = 0; i < a.Length; i++)
            {
                if (double.IsNaN(n[i])) continue;
                int len = (int)Math.Floor(n[i]);
                if (len < 1 || i - len + 1 < 0) continue;
                double ss = 0;
                bool ok = true;
                for (int j = i - len + 1; j <= i && ok; j++)
                {
                    double e = a[j] - b[j];
                    if (double.IsNaN(e)) ok = false;
                    else ss += e * e;
                }
                if (ok) r[i] = Math.Sqrt(ss / len);
            }
            return r;
        }

        #endregion

        #region signals and states

        /// <summary>1 from a bar where a is true until a bar where b is true (0 there and after),
        /// 0 before a first fires. a wins a bar where both are true.</summary>
        public static double[] ExtendSignal(double[] a, double[] b)
        {
            var r = new double[a.Length];
            double state = 0;
            for (int i = 0; i < r.Length; i++)
            {
                if (True(a[i])) state = 1;
                else if (True(b[i])) state = 0;
                r[i] = state;
            }
            return r;
        }

        /// <summary>How many bars in a row x has been true, this bar included (0 when false).</summary>
        public static double[] SignalLength(double[] x)
        {
            var r = new double[x.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = True(x[i]) ? (i > 0 ? r[i - 1] : 0) + 1 : 0;
            return r;
        }

        /// <summary>1 on a bar where trigger is true after setup has armed on an earlier bar and
        /// reset has not disarmed it since; the event disarms it.</summary>
        public static double[] SignalWhen(double[] setup, double[] trigger, double[] reset)
        {
            var r = new double[setup.Length];
            bool armed = false;
            for (int i = 0; i < r.Length; i++)
            {
                if (armed && True(trigger[i]))
                {
                    r[i] = 1;
                    armed = false;
                }
                if (True(reset[i])) armed = false;
                if (True(setup[i])) armed = true;
            }
            return r;
        }

        /// <summary>1 where a crosses above b after a stayed below b on each of the n bars before.</summary>
        public static double[] LongCross(double[] a, double[] b, int n)
        {
            var r = NaNs(a.Length);
            if (n < 1) n = 1;
            for (int i = n; i < a.Length; i++)
            {
                if (double.IsNaN(a[i]) || double.IsNaN(b[i])) continue;
                bool ok = a[i] > b[i];
                for (int j = i - n; j < i && ok; j++)
                    ok = a[j] < b[j];
                r[i] = ok ? 1 : 0;
            }
            return r;
        }

        /// <summary>Bars from each bar forward to the next bar where cond is true (0 on it);
        /// none where no such bar follows.</summary>
        public static double[] BarsPrior(double[] cond, double none)
        {
            var r = new double[cond.Length];
            int next = -1;
            for (int i = cond.Length - 1; i >= 0; i--)
            {
                if (True(cond[i])) next = i;
                r[i] = next < 0 ? none : next - i;
            }
            return r;
        }

        /// <summary>Bars since the nth most recent bar where cond was true (n = 1 is the latest,
        /// counting this bar); NaN before there have been n.</summary>
        public static double[] BarsSinceN(double[] cond, int n)
        {
            var r = NaNs(cond.Length);
            if (n < 1) n = 1;
            var hits = new System.Collections.Generic.List<int>();
            for (int i = 0; i < cond.Length; i++)
            {
                if (True(cond[i])) hits.Add(i);
                if (hits.Count >= n) r[i] = i - hits[hits.Count - n];
            }
            return r;
        }

        /// <summary>x on the next bar (this one or later) where cond is true; NaN when none follows.</summary>
        public static double[] FutureValueWhen(double[] x, double[] cond)
        {
            var r = NaNs(cond.Length);
            double v = NaN;
            for (int i = cond.Length - 1; i >= 0; i--)
            {
                if (True(cond[i])) v = i < x.Length ? x[i] : NaN;
                r[i] = v;
            }
            return r;
        }

        /// <summary>x from the most recent earlier bar where k had the same value as on this bar.</summary>
        public static double[] ValueWhenLastSame(double[] x, double[] k)
        {
            var r = NaNs(k.Length);
            var last = new System.Collections.Generic.Dictionary<double, int>();
            for (int i = 0; i < k.Length; i++)
            {
                if (double.IsNaN(k[i])) continue;
                if (last.TryGetValue(k[i], out int j))
                    r[i] = j < x.Length ? x[j] : NaN;
                last[k[i]] = i;
            }
            return r;
        }

        /// <summary>1 on the last bar where x has a value, 0 on the others.</summary>
        public static double[] IsLastValue(double[] x)
        {
            var r = new double[x.Length];
            for (int i = x.Length - 1; i >= 0; i--)
                if (!double.IsNaN(x[i]))
                {
                    r[i] = 1;
                    break;
                }
            return r;
        }

        /// <summary>
        /// A long position built by scaling in: each entry bar adds one unit up to max, an exit
        /// bar closes everything. The value is the units held after the bar (0 when flat).
        /// </summary>
        public static double[] ScaleIn(double[] entry, double[] exit, int max)
        {
            var r = new double[entry.Length];
            int units = 0;
            for (int i = 0; i < r.Length; i++)
            {
                if (units > 0 && True(exit[i])) units = 0;
                else if (True(entry[i]) && units < max) units++;
                r[i] = units;
            }
            return r;
        }

        /// <summary>
        /// TPS scaling: the first entry opens a position (1 unit), and entry k adds the kth unit
        /// only when k - 1 are held; the exit closes it. The value is the units held (0 to 4).
        /// </summary>
        public static double[] Tps(double[][] entries, double[] exit)
        {
            int n = exit.Length;
            var r = new double[n];
            int units = 0;
            for (int i = 0; i < n; i++)
            {
                if (units > 0 && True(exit[i])) units = 0;
                else if (units < entries.Length && True(entries[units][i])) units++;
                r[i] = units;
            }
            return r;
        }

        #endregion

        #region recursions and averages

        /// <summary>X = a * X[1] + b, with X before the first bar = seed; a bar with a or b missing
        /// has no value and leaves the carried X as it was.</summary>
        public static double[] Recur(double[] a, double[] b, double seed)
        {
            var r = NaNs(b.Length);
            double prev = seed;
            for (int i = 0; i < r.Length; i++)
            {
                double v = a[i] * prev + b[i];
                if (double.IsNaN(v)) continue;
                r[i] = prev = v;
            }
            return r;
        }

        /// <summary>X = a1 * X[1] + a2 * X[2] + b, with the two values before the first bar = seed.</summary>
        public static double[] Recur2(double[] a1, double[] a2, double[] b, double seed)
        {
            var r = NaNs(b.Length);
            double p1 = seed, p2 = seed;
            for (int i = 0; i < r.Length; i++)
            {
                double v = a1[i] * p1 + a2[i] * p2 + b[i];
                if (double.IsNaN(v)) continue;
                r[i] = v;
                p2 = p1;
                p1 = v;
            }
            return r;
        }

        /// <summary>Product of x from the first bar (a missing factor counts as 1).</summary>
        public static double[] CumulativeProduct(double[] x)
        {
            var r = new double[x.Length];
            double p = 1;
            for (int i = 0; i < r.Length; i++)
            {
                if (!double.IsNaN(x[i])) p *= x[i];
                r[i] = p;
            }
            return r;
        }

        /// <summary>Compounded return of the per-bar fractional changes over the last n bars
        /// (from the first bar when n is 0); a missing change counts as none.</summary>
        public static double[] CumulativeReturns(double[] pct, int n)
        {
            var r = NaNs(pct.Length);
            for (int i = 0; i < pct.Length; i++)
            {
                int from = n <= 0 ? 0 : i - n + 1;
                if (from < 0) continue;
                double p = 1;
                for (int j = from; j <= i; j++)
                    if (!double.IsNaN(pct[j])) p *= 1 + pct[j];
                r[i] = p - 1;
            }
            return r;
        }

        /// <summary>Smoothed moving average: the n-bar mean first, then (prev * (n - 1) + x) / n.</summary>
        public static double[] Smma(double[] x, int n) => Wilder(x, n);

        /// <summary>Ehlers' three-pole Butterworth filter with the cutoff period n; the first
        /// three bars carry the input.</summary>
        public static double[] Butterworth3(double[] x, double n)
        {
            var r = NaNs(x.Length);
            double a = Math.Exp(-Math.PI / n), b = 2 * a * Math.Cos(1.738 * Math.PI / n), c = a * a;
            double c2 = b + c, c3 = -(c + b * c), c4 = c * c, c1 = (1 - b + c) * (1 - c) / 8;
            int first = 0;
            while (first < x.Length && double.IsNaN(x[first])) first++;
            for (int i = first; i < x.Length; i++)
            {
                if (i - first < 3)
                {
                    r[i] = x[i];
                    continue;
                }
                r[i] = c1 * (x[i] + 3 * x[i - 1] + 3 * x[i - 2] + x[i - 3]) + c2 * r[i - 1] + c3 * r[i - 2] + c4 * r[i - 3];
            }
            return r;
        }

        /// <summary>X = k * price + (1 - k) * X[1], starting from the price until the line has
        /// a value; a bar where k or the price is missing keeps the carried value.</summary>
        public static double[] AdaptiveAverage(double[] price, double[] k)
        {
            var r = NaNs(price.Length);
            double prev = NaN;
            for (int i = 0; i < r.Length; i++)
            {
                double start = double.IsNaN(prev) ? price[i] : prev;
                double v = k[i] * price[i] + (1 - k[i]) * start;
                if (double.IsNaN(v)) continue;
                r[i] = prev = v;
            }
            return r;
        }

        /// <summary>Volume-weighted average of the typical price (H + L + C) / 3 from the latest
        /// bar where start is true; NaN before the first such bar.</summary>
        public static double[] AnchoredVwap(double[] h, double[] l, double[] c, double[] v, double[] start)
        {
            var r = NaNs(c.Length);
            bool on = false;
            double pv = 0, vol = 0;
            for (int i = 0; i < r.Length; i++)
            {
                if (True(start[i]))
                {
                    on = true;
                    pv = vol = 0;
                }
                if (!on) continue;
                double tp = (h[i] + l[i] + c[i]) / 3;
                if (!double.IsNaN(tp) && !double.IsNaN(v[i]))
                {
                    pv += tp * v[i];
                    vol += v[i];
                }
                if (vol > 0) r[i] = pv / vol;
            }
            return r;
        }

        #endregion

        #region swing line

        /// <summary>
        /// Ron Black's swing line. In an up swing it is the highest low since the swing began;
        /// a bar whose high is under it turns the swing down, and the line becomes the lowest high
        /// since then; a bar whose low is over that turns it up again. Each bar holds the line as
        /// the bars before it left it, so a clearing bar lies wholly over or under its own value.
        /// </summary>
        public static double[] SwingLine(double[] h, double[] l)
        {
            var r = NaNs(h.Length);
            int first = 0;
            while (first < h.Length && (double.IsNaN(h[first]) || double.IsNaN(l[first]))) first++;
            if (first >= h.Length) return r;
            bool up = true;
            double hl = l[first], lh = h[first];
            r[first] = hl;
            for (int i = first + 1; i < h.Length; i++)
            {
                if (double.IsNaN(h[i]) || double.IsNaN(l[i])) continue;
                r[i] = up ? hl : lh;
                if (up)
                {
                    if (h[i] < hl)
                    {
                        up = false;
                        lh = h[i];
                    }
                    else
                        hl = Math.Max(hl, l[i]);
                }
                else
                {
                    if (l[i] > lh)
                    {
                        up = true;
                        hl = l[i];
                    }
                    else
                        lh = Math.Min(lh, h[i]);
                }
            }
            return r;
        }

        #endregion

        #region dates

        /// <summary>The OLE automation date of year/month/day; a day or month past the end rolls
        /// over into the next (month 2, day 31 is March 3 or 2); NaN for an impossible year.</summary>
        public static double OaDate(double year, double month, double day)
        {
            if (double.IsNaN(year) || double.IsNaN(month) || double.IsNaN(day) || year < 1 || year > 9998)
                return NaN;
            try
            {
                return new DateTime((int)year, 1, 1).AddMonths((int)month - 1).AddDays((int)day - 1).ToOADate();
            }
            catch (ArgumentOutOfRangeException)
            {
                return NaN;
            }
        }

        /// <summary>Index of the first bar dated on or after the date, -1 when none is.</summary>
        public static int FirstBarOnOrAfter(double[] dates, double date)
        {
            for (int i = 0; i < dates.Length; i++)
                if (!double.IsNaN(dates[i]) && Math.Floor(dates[i]) >= Math.Floor(date))
                    return i;
            return -1;
        }

        /// <summary>Bars back from the last bar to the first bar dated on or after each bar's
        /// date value; NaN when no bar is.</summary>
        public static double[] DateOffset(double[] dates, double[] date)
        {
            var r = NaNs(date.Length);
            int last = dates.Length - 1;
            for (int i = 0; i < date.Length; i++)
            {
                if (double.IsNaN(date[i])) continue;
                int j = FirstBarOnOrAfter(dates, date[i]);
                if (j >= 0) r[i] = last - j;
            }
            return r;
        }

        /// <summary>x as of `days` calendar days before each bar's date: the value on the last
        /// bar dated on or before that day.</summary>
        public static double[] RefCalendarDays(double[] x, double[] dates, double[] days)
        {
            var r = NaNs(dates.Length);
            for (int i = 0; i < dates.Length; i++)
            {
                if (double.IsNaN(days[i]) || double.IsNaN(dates[i])) continue;
                double target = Math.Floor(dates[i]) - days[i];
                int j = i;
                while (j >= 0 && (double.IsNaN(dates[j]) || Math.Floor(dates[j]) > target)) j--;
                if (j >= 0 && j < x.Length) r[i] = x[j];
            }
            return r;
        }

        /// <summary>
        /// A number of calendar days ahead of each bar in bars: the bars dated after it up to the
        /// day that many days later. Beyond the last bar the weekdays are counted instead.
        /// </summary>
        public static double[] DaysToBars(double[] dates, double[] days)
        {
            var r = NaNs(dates.Length);
            int n = dates.Length;
            for (int i = 0; i < n; i++)
            {
                if (double.IsNaN(days[i]) || double.IsNaN(dates[i])) continue;
                double target = Math.Floor(dates[i]) + Math.Floor(days[i]);
                int count = 0, j = i + 1;
                while (j < n && !double.IsNaN(dates[j]) && Math.Floor(dates[j]) <= target)
                {
                    count++;
                    j++;
                }
                if (j >= n || double.IsNaN(dates[j]))
                {
                    DateTime d = DateTime.FromOADate(Math.Floor(dates[j - 1])), end = DateTime.FromOADate(target);
                    for (d = d.AddDays(1); d <= end; d = d.AddDays(1))
                        if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                            count++;
                }
                r[i] = count;
            }
            return r;
        }

        /// <summary>1 on the last bar dated before month/day of the year of the bar after it.</summary>
        public static double[] LastBarBeforeDate(double[] dates, int month, int day)
        {
            var r = new double[dates.Length];
            month = Math.Min(12, Math.Max(1, month));
            for (int i = 0; i + 1 < dates.Length; i++)
            {
                if (double.IsNaN(dates[i]) || double.IsNaN(dates[i + 1])) continue;
                DateTime a = DateTime.FromOADate(dates[i]).Date, b = DateTime.FromOADate(dates[i + 1]).Date;
                for (int y = a.Year; y <= b.Year; y++)
                {
                    var target = new DateTime(y, month, Math.Min(Math.Max(1, day), DateTime.DaysInMonth(y, month)));
                    if (a < target && b >= target)
                        r[i] = 1;
                }
            }
            return r;
        }

        #endregion

        #region seasonality

        /// <summary>
        /// Month-of-year statistics over the last `years` years of monthly returns (all years when
        /// 0): for each calendar month, the average return in percent and the number of years it
        /// rose and fell. result[m] = { average, up, down } for m = 0 (January) to 11.
        /// </summary>
        public static double[][] MonthStats(double[] dates, double[] close, int years)
        {
            // Month-end closes, in order.
            var ends = new System.Collections.Generic.List<(int Year, int Month, double Close)>();
            for (int i = 0; i < close.Length; i++)
            {
                if (double.IsNaN(dates[i]) || double.IsNaN(close[i])) continue;
                DateTime d = DateTime.FromOADate(dates[i]);
                if (ends.Count > 0 && ends[ends.Count - 1].Year == d.Year && ends[ends.Count - 1].Month == d.Month)
                    ends[ends.Count - 1] = (d.Year, d.Month, close[i]);
                else
                    ends.Add((d.Year, d.Month, close[i]));
            }
            int lastYear = ends.Count > 0 ? ends[ends.Count - 1].Year : 0;
            var result = new double[12][];
            var sum = new double[12];
            var count = new int[12];
            var up = new int[12];
            var down = new int[12];
            for (int k = 1; k < ends.Count; k++)
            {
                var e = ends[k];
                if (years > 0 && e.Year <= lastYear - years) continue;
                double ret = ends[k - 1].Close == 0 ? NaN : (e.Close / ends[k - 1].Close - 1) * 100;
                if (double.IsNaN(ret)) continue;
                int m = e.Month - 1;
                sum[m] += ret;
                count[m]++;
                if (ret > 0) up[m]++;
                else if (ret < 0) down[m]++;
            }
            for (int m = 0; m < 12; m++)
                result[m] = new[] { count[m] > 0 ? sum[m] / count[m] : NaN, up[m], down[m] };
            return result;
        }

        /// <summary>
        /// Forward seasonal statistics from the last bar's calendar day: for each earlier year and
        /// each horizon (14 days, then 1 to 6 months), the return in percent from the last bar on
        /// or before that day to the last bar on or before the day the horizon later.
        /// result[k] = { average, up, down } for each horizon k.
        /// </summary>
        public static double[][] ForwardStats(double[] dates, double[] close)
        {
            var result = new double[7][];
            int last = dates.Length - 1;
            while (last >= 0 && (double.IsNaN(dates[last]) || double.IsNaN(close[last]))) last--;
            for (int k = 0; k < 7; k++)
            {
                double sum = 0;
                int count = 0, up = 0, down = 0;
                if (last >= 0)
                {
                    DateTime now = DateTime.FromOADate(dates[last]).Date;
                    for (int back = 1; back < 200; back++)
                    {
                        DateTime from = now.AddYears(-back);
                        DateTime to = k == 0 ? from.AddDays(14) : from.AddMonths(k);
                        if (to > now) continue;
                        int a = LastOnOrBefore(dates, close, from.ToOADate());
                        if (a < 0) break;
                        int b = LastOnOrBefore(dates, close, to.ToOADate());
                        if (b <= a || close[a] == 0) continue;
                        double ret = (close[b] / close[a] - 1) * 100;
                        sum += ret;
                        count++;
                        if (ret > 0) up++;
                        else if (ret < 0) down++;
                    }
                }
                result[k] = new[] { count > 0 ? sum / count : NaN, up, down };
            }
            return result;
        }

        private static int LastOnOrBefore(double[] dates, double[] close, double date)
        {
            int found = -1;
            for (int i = 0; i < dates.Length; i++)
            {
                if (double.IsNaN(dates[i]) || double.IsNaN(close[i])) continue;
                if (Math.Floor(dates[i]) > Math.Floor(date)) break;
                found = i;
            }
            return found;
        }

        #endregion

        #region zig-zag

        /// <summary>
        /// Zig-zag through the lows and highs: a high followed by a fall of dnPct percent or more
        /// is a peak, a low followed by a rise of upPct percent a trough; straight lines join the
        /// turning points and the last leg runs to the last bar.
        /// </summary>
        public static double[] ZigZag(double[] low, double[] high, double upPct, double dnPct)
        {
            int n = Math.Min(high.Length, low.Length);
            var r = NaNs(n);
            int start = 0;
            while (start < n && (double.IsNaN(high[start]) || double.IsNaN(low[start]))) start++;
            if (start >= n) return r;
            var pivots = new System.Collections.Generic.List<int> { start };
            var values = new System.Collections.Generic.List<double> { low[start] };
            int trend = 0, hiAt = start, loAt = start;
            double hi = high[start], lo = low[start];
            for (int i = start + 1; i < n; i++)
            {
                if (double.IsNaN(high[i]) || double.IsNaN(low[i])) continue;
                if (trend >= 0 && high[i] >= hi) { hi = high[i]; hiAt = i; }
                if (trend <= 0 && low[i] <= lo) { lo = low[i]; loAt = i; }
                if (trend >= 0 && low[i] <= hi * (1 - dnPct / 100) && hiAt > pivots[pivots.Count - 1])
                {
                    if (trend == 0) values[0] = low[start];
                    pivots.Add(hiAt);
                    values.Add(hi);
                    trend = -1;
                    lo = low[i];
                    loAt = i;
                }
                else if (trend <= 0 && high[i] >= lo * (1 + upPct / 100) && loAt > pivots[pivots.Count - 1])
                {
                    if (trend == 0) values[0] = high[start];
                    pivots.Add(loAt);
                    values.Add(lo);
                    trend = 1;
                    hi = high[i];
                    hiAt = i;
                }
            }
            int last = n - 1;
            while (last > start && (double.IsNaN(high[last]) || double.IsNaN(low[last]))) last--;
            if (pivots[pivots.Count - 1] != last)
            {
                pivots.Add(last);
                values.Add(trend >= 0 ? high[last] : low[last]);
            }
            for (int k = 1; k < pivots.Count; k++)
            {
                int a = pivots[k - 1], b = pivots[k];
                for (int i = a; i <= b; i++)
                    r[i] = values[k - 1] + (values[k] - values[k - 1]) * (i - a) / Math.Max(b - a, 1);
            }
            return r;
        }

        #endregion

        #region trend lines

        /// <summary>
        /// Trend lines over the `length` bars ending `offset` bars before the last bar: the
        /// regression line of the closes (of their logarithms when useLog) moved up to touch the
        /// highest close (upper) and down to the lowest (lower), drawn over that window and on
        /// to the last bar. The error is the mean absolute residual (useAvgError) or the largest.
        /// </summary>
        public static bool TrendLines(double[] x, int length, int offset, bool useLog, bool useAvgError,
            out double[] upper, out double[] lower, out double slope, out double error)
        {
            int n = x.Length;
            upper = NaNs(n);
            lower = NaNs(n);
            slope = error = NaN;
            int to = n - 1 - offset, from = to - length + 1;
            if (length < 2 || from < 0 || to >= n)
                return false;
            var y = new double[length];
            for (int j = 0; j < length; j++)
            {
                double v = x[from + j];
                if (double.IsNaN(v) || (useLog && v <= 0)) return false;
                y[j] = useLog ? Math.Log(v) : v;
            }
            if (!Fit(y, 0, length - 1, out double b, out double a))
                return false;
            double maxUp = double.MinValue, maxDn = double.MinValue, sumAbs = 0;
            for (int j = 0; j < length; j++)
            {
                double e = y[j] - (a + b * j);
                maxUp = Math.Max(maxUp, e);
                maxDn = Math.Max(maxDn, -e);
                sumAbs += Math.Abs(e);
            }
            for (int i = from; i < n; i++)
            {
                double line = a + b * (i - from);
                upper[i] = useLog ? Math.Exp(line + maxUp) : line + maxUp;
                lower[i] = useLog ? Math.Exp(line - maxDn) : line - maxDn;
            }
            slope = b;
            error = useAvgError ? sumAbs / length : Math.Max(maxUp, maxDn);
            return true;
        }

        #endregion
    }
}

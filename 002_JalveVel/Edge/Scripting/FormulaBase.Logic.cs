namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Selection, shifting, crosses and bar counting. Conditions are non-zero for true; a NaN
    /// condition is neither true nor false (IF gives NaN there, the counters treat it as false).
    /// </summary>
    public abstract partial class FormulaBase
    {
        private static bool IsTrue(double d) => !double.IsNaN(d) && d != 0;

        /// <summary>The longest of the series (constants count as none; then the current bar count).</summary>
        internal static int BarsOf(params FormulaData[] series)
        {
            int n = -1;
            foreach (FormulaData f in series)
                if (!(f is null) && !f.IsConstant)
                    n = Math.Max(n, f.Length);
            return n >= 0 ? n : Math.Max(CurrentBarCount, 1);
        }

        /// <summary>
        /// Per bar: a where cond is non-zero, b where it is zero, NaN where cond is NaN. Sub-series
        /// (STOCK's "O", "H", "L" ...) are selected the same way, and the chosen branch's drawing
        /// attributes are kept, so IF(cond, STOCK, NaN) keeps the bars where cond holds.
        /// </summary>
        public static FormulaData IF(FormulaData p0, FormulaData p1, FormulaData p2)
        {
            if (p0.IsConstant && p1.IsConstant && p2.IsConstant)
                return new FormulaData(Pick(p0.Get(0), p1.Get(0), p2.Get(0)));
            int n = BarsOf(p0, p1, p2);
            var r = new double[n];
            for (int i = 0; i < n; i++)
                r[i] = Pick(p0.Get(i), p1.Get(i), p2.Get(i));
            var result = new FormulaData(r);
            FormulaData styled = p1.SubDataNames.Any() ? p1 : p2.SubDataNames.Any() ? p2 : null;
            if (!(styled is null))
            {
                result.RenderType = styled.RenderType;
                foreach (string key in styled.SubDataNames.ToList())
                    result.SetSubData(key, IF(p0, p1[key] ?? p1, p2[key] ?? p2));
            }
            return result;
        }

        private static double Pick(double cond, double a, double b)
        {
            if (double.IsNaN(cond))
                return double.NaN;
            return cond != 0 ? a : b;
        }

        /// <summary>Per bar: a where cond is non-zero, else NaN.</summary>
        public static FormulaData IF(FormulaData p0, FormulaData p1) => IF(p0, p1, double.NaN);

        /// <summary>A text choice: the text of the taken branch as the Name of a series without values.</summary>
        public static FormulaData IF(bool p0, string p1, string p2)
        {
            string text = p0 ? p1 : p2;
            return new FormulaData(double.NaN) { Name = text, Text = text };
        }

        public static FormulaData IF(FormulaData p0, double p1, double p2) => IF(p0, new FormulaData(p1), new FormulaData(p2));

        /// <summary>
        /// The value p1 bars ago (p1 &gt; 0) or -p1 bars ahead (p1 &lt; 0); NaN where that bar does not
        /// exist. p1 may differ per bar.
        /// </summary>
        public static FormulaData REF(FormulaData p0, FormulaData p1)
        {
            double[] v = Values(p0);
            var r = NaNs(v.Length);
            for (int i = 0; i < v.Length; i++)
            {
                double p = p1.Get(i);
                if (double.IsNaN(p))
                    continue;
                int j = i - (int)p;
                if (j >= 0 && j < v.Length)
                    r[i] = v[j];
            }
            return new FormulaData(r);
        }

        /// <summary>The previous bar's value.</summary>
        public static FormulaData REF(FormulaData p0) => REF(p0, 1);

        public static FormulaData REF(FormulaData p0, double p1) => REF(p0, new FormulaData(p1));

        /// <summary>1 on the bar where A moves from at or below B to above it, else 0 (NaN while either is missing).</summary>
        public static FormulaData CROSS(FormulaData p0, FormulaData p1)
        {
            int n = BarsOf(p0, p1);
            var r = new double[n];
            for (int i = 0; i < n; i++)
            {
                double a = p0.Get(i), b = p1.Get(i);
                if (i == 0 || double.IsNaN(a) || double.IsNaN(b))
                {
                    r[i] = double.NaN;
                    continue;
                }
                double pa = p0.Get(i - 1), pb = p1.Get(i - 1);
                if (double.IsNaN(pa) || double.IsNaN(pb))
                {
                    r[i] = double.NaN;
                    continue;
                }
                r[i] = pa <= pb && a > b ? 1 : 0;
            }
            return new FormulaData(r);
        }

        /// <summary>A crosses above B (as CROSS).</summary>
        public static FormulaData CROSSABOVE(FormulaData p0, FormulaData p1) => CROSS(p0, p1);

        /// <summary>A crosses below B: 1 on the bar where A moves from at or above B to below it.</summary>
        public static FormulaData CROSSBELOW(FormulaData p0, FormulaData p1) => CROSS(p1, p0);

        /// <summary>
        /// Bars since cond was last true: 0 on a true bar, 1 on the next, and so on; NaN before the
        /// first true bar.
        /// </summary>
        public static FormulaData BARSSINCE(FormulaData p0)
        {
            double[] v = Values(p0);
            var r = NaNs(v.Length);
            int last = -1;
            for (int i = 0; i < v.Length; i++)
            {
                if (IsTrue(v[i]))
                    last = i;
                if (last >= 0)
                    r[i] = i - last;
            }
            return new FormulaData(r);
        }

        /// <summary>Bars since the p1-th most recent true bar (1 is the latest); NaN before there were that many.</summary>
        public static FormulaData BARSSINCE(FormulaData p0, double p1)
        {
            int nth = Math.Max((int)p1, 1);
            double[] v = Values(p0);
            var r = NaNs(v.Length);
            var trues = new List<int>();
            for (int i = 0; i < v.Length; i++)
            {
                if (IsTrue(v[i]))
                    trues.Add(i);
                if (trues.Count >= nth)
                    r[i] = i - trues[trues.Count - nth];
            }
            return new FormulaData(r);
        }

        /// <summary>
        /// A count that starts at 1 on a bar where start is true, rises by one each bar, and drops
        /// to 0 on a bar where reset is true (reset wins when both are); 0 before the first start.
        /// </summary>
        public static FormulaData BARSSINCEWITHRESET(FormulaData p0, FormulaData p1)
        {
            int n = BarsOf(p0, p1);
            var r = new double[n];
            double count = 0;
            for (int i = 0; i < n; i++)
            {
                if (IsTrue(p1.Get(i)))
                    count = 0;
                else if (IsTrue(p0.Get(i)))
                    count = 1;
                else if (count > 0)
                    count++;
                r[i] = count;
            }
            return new FormulaData(r);
        }

        /// <summary>
        /// The value of X on the most recent bar where cond was true, carried forward until the
        /// next; NaN before the first.
        /// </summary>
        public static FormulaData VALUEWHEN(FormulaData p0, FormulaData p1) => VALUEWHEN(p0, p1, 1);

        /// <summary>The value of X on the p2-th most recent bar where cond was true (1 is the latest).</summary>
        public static FormulaData VALUEWHEN(FormulaData p0, FormulaData p1, FormulaData p2)
        {
            int n = BarsOf(p0, p1);
            var r = NaNs(n);
            var trues = new List<int>();
            for (int i = 0; i < n; i++)
            {
                if (IsTrue(p1.Get(i)))
                    trues.Add(i);
                double nth = p2.Get(i);
                if (double.IsNaN(nth))
                    continue;
                int k = Math.Max((int)nth, 1);
                if (trues.Count >= k)
                    r[i] = p0.Get(trues[trues.Count - k]);
            }
            return new FormulaData(r);
        }

        public static FormulaData VALUEWHEN(FormulaData p0, FormulaData p1, double p2) => VALUEWHEN(p0, p1, new FormulaData(p2));

        /// <summary>1 where the value is 0, 0 where it is non-zero, NaN where it has no value.</summary>
        public static FormulaData NOT(FormulaData p0) => !p0;

        /// <summary>The larger of the two per bar (NaN if either is NaN).</summary>
        public static FormulaData MAX(FormulaData p0, FormulaData p1) => FormulaData.Combine(p0, p1, Math.Max);

        /// <summary>The largest of the series per bar (NaN if any is NaN).</summary>
        public static FormulaData MAX(params FormulaData[] p0)
        {
            FormulaData r = p0[0];
            for (int i = 1; i < p0.Length; i++)
                r = MAX(r, p0[i]);
            return r;
        }

        /// <summary>The smaller of the two per bar (NaN if either is NaN).</summary>
        public static FormulaData MIN(FormulaData p0, FormulaData p1) => FormulaData.Combine(p0, p1, Math.Min);

        /// <summary>The smallest of the series per bar (NaN if any is NaN).</summary>
        public static FormulaData MIN(params FormulaData[] p0)
        {
            FormulaData r = p0[0];
            for (int i = 1; i < p0.Length; i++)
                r = MIN(r, p0[i]);
            return r;
        }

        /// <summary>
        /// Consecutive closes in one direction (Connors): +1, +2 ... while each value is above the
        /// previous one, -1, -2 ... while below, 0 when unchanged; NaN on the first bar.
        /// </summary>
        public static FormulaData STREAK(FormulaData p0)
        {
            double[] v = Values(p0);
            var r = NaNs(v.Length);
            double streak = double.NaN;
            for (int i = 1; i < v.Length; i++)
            {
                if (double.IsNaN(v[i]) || double.IsNaN(v[i - 1]))
                {
                    streak = double.NaN;
                    continue;
                }
                double prev = double.IsNaN(streak) ? 0 : streak;
                if (v[i] > v[i - 1])
                    streak = prev > 0 ? prev + 1 : 1;
                else if (v[i] < v[i - 1])
                    streak = prev < 0 ? prev - 1 : -1;
                else
                    streak = 0;
                r[i] = streak;
            }
            return new FormulaData(r);
        }

        /// <summary>The number of bars since the first value of X, counting that bar as 1; NaN before it.</summary>
        public static FormulaData BARSCOUNT(FormulaData p0)
        {
            double[] v = Values(p0);
            var r = NaNs(v.Length);
            int first = Array.FindIndex(v, d => !double.IsNaN(d));
            if (first >= 0)
                for (int i = first; i < v.Length; i++)
                    r[i] = i - first + 1;
            return new FormulaData(r);
        }

        /// <summary>
        /// A trade envelope: 1 from a bar where entry is true through the bar where exit is true,
        /// 0 outside (a new entry while in the trade changes nothing).
        /// </summary>
        public static FormulaData SEQUENCE(FormulaData p0, FormulaData p1) => Sequence(new[] { p0 }, p1);

        /// <summary>
        /// A trade of up to two units: 1 from the first entry, 2 once the second entry is also
        /// true while in the trade, through the exit bar; 0 outside.
        /// </summary>
        public static FormulaData SEQUENCE(FormulaData p0, FormulaData p1, FormulaData p2) => Sequence(new[] { p0, p1 }, p2);

        private static FormulaData Sequence(FormulaData[] entries, FormulaData exit)
        {
            int n = BarsOf(entries.Concat(new[] { exit }).ToArray());
            var r = new double[n];
            int units = 0;
            for (int i = 0; i < n; i++)
            {
                if (units < entries.Length && IsTrue(entries[units].Get(i)))
                    units++;
                r[i] = units;
                if (units > 0 && IsTrue(exit.Get(i)))
                    units = 0;
            }
            return new FormulaData(r);
        }

        /// <summary>
        /// 1 on each bar where X is true and on the p1-1 bars before it (the p1 bars ending there),
        /// 0 elsewhere. BACKSET(ISLASTBAR, N) marks the last N bars.
        /// </summary>
        public static FormulaData BACKSET(FormulaData p0, double p1)
        {
            double[] v = Values(p0);
            var r = new double[v.Length];
            int n = (int)p1;
            for (int i = 0; i < v.Length; i++)
                if (IsTrue(v[i]))
                    for (int j = Math.Max(0, i - n + 1); j <= i; j++)
                        r[j] = 1;
            return new FormulaData(r);
        }

        /// <summary>
        /// The values of p1 over the p2 bars ending on each bar where p0 is true (each bar its own
        /// value of p1); NaN elsewhere.
        /// </summary>
        public static FormulaData BACKSET(FormulaData p0, FormulaData p1, double p2)
        {
            int len = BarsOf(p0, p1);
            var r = NaNs(len);
            int n = (int)p2;
            for (int i = 0; i < len; i++)
                if (IsTrue(p0.Get(i)))
                    for (int j = Math.Max(0, i - n + 1); j <= i; j++)
                        r[j] = p1.Get(j);
            return new FormulaData(r);
        }

        /// <summary>A series with the value on every bar of the current bars.</summary>
        public static FormulaData SERIES(int p0)
        {
            int n = CurrentBarCount;
            var r = new double[n];
            for (int i = 0; i < n; i++)
                r[i] = p0;
            return new FormulaData(r);
        }
    }
}

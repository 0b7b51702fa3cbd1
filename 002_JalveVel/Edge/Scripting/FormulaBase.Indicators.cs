namespace JalveVel.Edge.Scripting
{
    /// <summary>Indicators that read the bars (ATR, directional movement, RWI) and RSI, ZIG.</summary>
    public abstract partial class FormulaBase
    {
        /// <summary>True range per bar: the largest of H-L, |H-C[1]| and |L-C[1]| (H-L on the first bar).</summary>
        internal FormulaData TrueRange()
        {
            double[] h = Values(H), l = Values(L), c = Values(C);
            var r = new double[c.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = i == 0 ? h[i] - l[i] : Math.Max(h[i] - l[i], Math.Max(Math.Abs(h[i] - c[i - 1]), Math.Abs(l[i] - c[i - 1])));
            return new FormulaData(r);
        }

        /// <summary>
        /// Average true range: the p0-bar simple average of the true range. ATR(1) is the true
        /// range of a single bar.
        /// </summary>
        public FormulaData ATR(FormulaData p0) => MA(TrueRange(), p0.IsConstant ? new FormulaData(Math.Max(p0.Get(0), 1)) : p0);

        public FormulaData ATR(double p0) => ATR(new FormulaData(p0));

        /// <summary>
        /// Relative strength index (Wilder): 100 * SMA(max(X-X[1],0), n) / SMA(|X-X[1]|, n),
        /// from the second bar; 50 where the price has not moved.
        /// </summary>
        public FormulaData RSI(FormulaData p0, double p1)
        {
            FormulaData change = p0 - REF(p0, 1);
            FormulaData up = SMA(MAX(change, 0), p1);
            FormulaData all = SMA(ABS(change), p1);
            return FormulaData.Combine(up, all, (u, a) => double.IsNaN(a) ? double.NaN : a == 0 ? 50 : 100 * u / a);
        }

        /// <summary>Plus directional movement per bar: H-H[1] when it is positive and larger than L[1]-L, else 0.</summary>
        private static FormulaData PlusDM(FormulaData high, FormulaData low)
        {
            FormulaData up = high - REF(high, 1), down = REF(low, 1) - low;
            return IF(up > down & up > 0, up, 0);
        }

        /// <summary>Minus directional movement per bar: L[1]-L when it is positive and larger than H-H[1], else 0.</summary>
        private static FormulaData MinusDM(FormulaData high, FormulaData low)
        {
            FormulaData up = high - REF(high, 1), down = REF(low, 1) - low;
            return IF(down > up & down > 0, down, 0);
        }

        private static FormulaData TrueRange(FormulaData high, FormulaData low, FormulaData close)
        {
            FormulaData prev = REF(close, 1);
            return IF(IsMissingValue(prev), high - low, MAX(MAX(high - low, ABS(high - prev)), ABS(low - prev)));
        }

        private static FormulaData IsMissingValue(FormulaData x) => FormulaData.Map(x, d => double.IsNaN(d) ? 1 : 0);

        /// <summary>
        /// Plus directional indicator (Wilder) over p3 bars: 100 * smoothed +DM / smoothed true
        /// range, both smoothed with Wilder's average (SMA).
        /// </summary>
        public FormulaData PDI(FormulaData p0, FormulaData p1, FormulaData p2, double p3)
        {
            return 100 * SMA(PlusDM(p0, p1), p3) / SMA(TrueRange(p0, p1, p2), p3);
        }

        /// <summary>Minus directional indicator (Wilder) over p3 bars: 100 * smoothed -DM / smoothed true range.</summary>
        public FormulaData MDI(FormulaData p0, FormulaData p1, FormulaData p2, double p3)
        {
            return 100 * SMA(MinusDM(p0, p1), p3) / SMA(TrueRange(p0, p1, p2), p3);
        }

        /// <summary>
        /// Random walk index of the highs: the largest over lookbacks n = p0..p1 of
        /// (H - L[n]) / (ATR(n) * sqrt(n)).
        /// </summary>
        public FormulaData RWI_H(double p0, double p1) => RandomWalk(p0, p1, true);

        /// <summary>
        /// Random walk index of the lows: the largest over lookbacks n = p0..p1 of
        /// (H[n] - L) / (ATR(n) * sqrt(n)).
        /// </summary>
        public FormulaData RWI_L(double p0, double p1) => RandomWalk(p0, p1, false);

        private FormulaData RandomWalk(double from, double to, bool highs)
        {
            FormulaData high = H, low = L;
            FormulaData result = null;
            for (int n = Math.Max((int)from, 1); n <= (int)to; n++)
            {
                FormulaData rwi = highs
                    ? (high - REF(low, n)) / (ATR(n) * Math.Sqrt(n))
                    : (REF(high, n) - low) / (ATR(n) * Math.Sqrt(n));
                result = result is null ? rwi : MAX(result, rwi);
            }
            return result ?? new FormulaData(NaNs(CurrentBarCount));
        }

        /// <summary>
        /// Zig-zag of X with reversals of p1 percent: straight lines between the turning points
        /// (a high followed by a fall of p1% or more from it, a low followed by a rise of p1%).
        /// The last leg runs to the latest extreme and on to the last bar. NaN before the first
        /// turning point.
        /// </summary>
        public FormulaData ZIG(FormulaData p0, double p1) => ZigZag(Values(p0), Values(p0), p1);

        /// <summary>Zig-zag over the highs (p0) and lows (p1) with reversals of p2 percent.</summary>
        public FormulaData ZIG(FormulaData p0, FormulaData p1, double p2) => ZigZag(Values(p0), Values(p1), p2);

        private static FormulaData ZigZag(double[] high, double[] low, double pct)
        {
            int n = Math.Min(high.Length, low.Length);
            var r = NaNs(n);
            double p = pct / 100;
            var pivots = new List<int>();
            var values = new List<double>();
            int first = Enumerable.Range(0, n).Where(i => !double.IsNaN(high[i]) && !double.IsNaN(low[i])).DefaultIfEmpty(-1).First();
            if (first < 0)
                return new FormulaData(r);
            // Until the first reversal, the start is both the high and the low to measure from.
            int trend = 0, extreme = first, lowAt = first;
            double extremeValue = high[first], lowValue = low[first];
            for (int i = first + 1; i < n; i++)
            {
                if (double.IsNaN(high[i]) || double.IsNaN(low[i]))
                    continue;
                if (trend == 0)
                {
                    if (high[i] > extremeValue) { extreme = i; extremeValue = high[i]; }
                    if (low[i] < lowValue) { lowAt = i; lowValue = low[i]; }
                    if (high[i] >= lowValue * (1 + p) && lowAt < i)
                    {
                        pivots.Add(lowAt); values.Add(lowValue);
                        trend = 1; extreme = i; extremeValue = high[i];
                    }
                    else if (low[i] <= extremeValue * (1 - p) && extreme < i)
                    {
                        pivots.Add(extreme); values.Add(extremeValue);
                        trend = -1; extreme = i; extremeValue = low[i];
                    }
                }
                else if (trend == 1)
                {
                    if (high[i] > extremeValue) { extreme = i; extremeValue = high[i]; }
                    else if (low[i] <= extremeValue * (1 - p))
                    {
                        pivots.Add(extreme); values.Add(extremeValue);
                        trend = -1; extreme = i; extremeValue = low[i];
                    }
                }
                else
                {
                    if (low[i] < extremeValue) { extreme = i; extremeValue = low[i]; }
                    else if (high[i] >= extremeValue * (1 + p))
                    {
                        pivots.Add(extreme); values.Add(extremeValue);
                        trend = 1; extreme = i; extremeValue = high[i];
                    }
                }
            }
            if (trend == 0)
                return new FormulaData(r);
            // The last leg runs to the latest extreme, then on to the last bar.
            pivots.Add(extreme); values.Add(extremeValue);
            int last = n - 1;
            if (extreme != last && !double.IsNaN(high[last]))
            {
                pivots.Add(last);
                values.Add(trend == 1 ? low[last] : high[last]);
            }
            if (pivots.Count == 1)
                r[pivots[0]] = values[0];
            for (int k = 1; k < pivots.Count; k++)
            {
                int a = pivots[k - 1], b = pivots[k];
                for (int i = a; i <= b; i++)
                    r[i] = values[k - 1] + (values[k] - values[k - 1]) * (i - a) / Math.Max(b - a, 1);
            }
            return new FormulaData(r);
        }
    }
}

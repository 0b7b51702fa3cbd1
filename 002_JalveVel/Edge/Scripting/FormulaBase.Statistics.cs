namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Windowed statistics over the last N bars including the current one, NaN where the window is
    /// not full or holds a NaN. For SUM, HHV, LLV and COUNT an N of 0 means all bars so far.
    /// </summary>
    public abstract partial class FormulaBase
    {
        /// <summary>Sum of the last p1 bars (0: running total since the first value).</summary>
        public static FormulaData SUM(FormulaData p0, FormulaData p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                double sum = 0;
                for (int i = s; i <= e; i++)
                    sum += v[i];
                return sum;
            }, true);
        }

        /// <summary>The running total since the first value.</summary>
        public static FormulaData SUM(FormulaData p0) => SUM(p0, 0);

        public static FormulaData SUM(FormulaData p0, double p1) => SUM(p0, new FormulaData(p1));

        /// <summary>Bars of the last p1 where the value is non-zero (0: all bars so far).</summary>
        public static FormulaData COUNT(FormulaData p0, double p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                int count = 0;
                for (int i = s; i <= e; i++)
                    if (v[i] != 0)
                        count++;
                return count;
            }, true);
        }

        /// <summary>Highest value of the last p1 bars including the current one (0: all bars so far).</summary>
        public static FormulaData HHV(FormulaData p0, FormulaData p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                double max = v[s];
                for (int i = s + 1; i <= e; i++)
                    max = Math.Max(max, v[i]);
                return max;
            }, true);
        }

        public static FormulaData HHV(FormulaData p0, double p1) => HHV(p0, new FormulaData(p1));

        /// <summary>Lowest value of the last p1 bars including the current one (0: all bars so far).</summary>
        public static FormulaData LLV(FormulaData p0, FormulaData p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                double min = v[s];
                for (int i = s + 1; i <= e; i++)
                    min = Math.Min(min, v[i]);
                return min;
            }, true);
        }

        public static FormulaData LLV(FormulaData p0, double p1) => LLV(p0, new FormulaData(p1));

        private static double Variance(double[] v, int s, int e, bool sample)
        {
            int n = e - s + 1;
            if (sample && n < 2)
                return double.NaN;
            double mean = 0;
            for (int i = s; i <= e; i++)
                mean += v[i];
            mean /= n;
            double sq = 0;
            for (int i = s; i <= e; i++)
                sq += (v[i] - mean) * (v[i] - mean);
            return sq / (sample ? n - 1 : n);
        }

        /// <summary>Sample standard deviation (divides by n-1) of the last p1 bars.</summary>
        public static FormulaData STD(FormulaData p0, FormulaData p1)
        {
            return Window(p0, p1, (v, s, e) => Math.Sqrt(Variance(v, s, e, true)));
        }

        public static FormulaData STD(FormulaData p0, double p1) => STD(p0, new FormulaData(p1));

        /// <summary>Population standard deviation (divides by n) of the last p1 bars.</summary>
        public static FormulaData STDP(FormulaData p0, double p1)
        {
            return Window(p0, p1, (v, s, e) => Math.Sqrt(Variance(v, s, e, false)));
        }

        /// <summary>Mean absolute deviation from the mean of the last p1 bars.</summary>
        public static FormulaData AVEDEV(FormulaData p0, double p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                int n = e - s + 1;
                double mean = 0;
                for (int i = s; i <= e; i++)
                    mean += v[i];
                mean /= n;
                double dev = 0;
                for (int i = s; i <= e; i++)
                    dev += Math.Abs(v[i] - mean);
                return dev / n;
            });
        }

        // Least-squares line through the window, x = 0 .. n-1 (the current bar last).
        private static void LinearRegression(double[] v, int s, int e, out double slope, out double intercept)
        {
            int n = e - s + 1;
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = s; i <= e; i++)
            {
                double x = i - s;
                sx += x;
                sy += v[i];
                sxx += x * x;
                sxy += x * v[i];
            }
            double d = n * sxx - sx * sx;
            slope = d == 0 ? 0 : (n * sxy - sx * sy) / d;
            intercept = (sy - slope * sx) / n;
        }

        /// <summary>Slope per bar of the least-squares line through the last p1 bars.</summary>
        public static FormulaData SLOPELR(FormulaData p0, FormulaData p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                LinearRegression(v, s, e, out double slope, out _);
                return slope;
            });
        }

        public static FormulaData SLOPELR(FormulaData p0, double p1) => SLOPELR(p0, new FormulaData(p1));

        /// <summary>Linear regression curve: the value on the current bar of the least-squares line through the last p1 bars.</summary>
        public static FormulaData LRC(FormulaData p0, double p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                LinearRegression(v, s, e, out double slope, out double intercept);
                return intercept + slope * (e - s);
            });
        }

        /// <summary>
        /// Percent rank of the current value within the last p1 bars: the share of the other
        /// bars of the window whose value is below it, 0 to 100.
        /// </summary>
        public static FormulaData PCTRANK(FormulaData p0, double p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                if (e == s)
                    return double.NaN;
                int below = 0;
                for (int i = s; i < e; i++)
                    if (v[i] < v[e])
                        below++;
                return 100.0 * below / (e - s);
            });
        }

        /// <summary>Rate of change over n bars: X - REF(X, n).</summary>
        public static FormulaData ROR(FormulaData p0, FormulaData n) => p0 - REF(p0, n);

        public static FormulaData ROR(FormulaData p0, double n) => ROR(p0, new FormulaData(n));

        /// <summary>Rate of change over p1 bars in percent: (X / REF(X, p1) - 1) * 100.</summary>
        public static FormulaData RORPCT(FormulaData p0, double p1) => (p0 / REF(p0, p1) - 1) * 100;
    }
}

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Moving averages. Windowed ones (MA, WMA, ...) cover the last N bars including the current
    /// one and are NaN until the window is full; recursive ones (EMA, SMA, KAMA, the Butterworth
    /// filter) start on the first bar with a value.
    /// </summary>
    public abstract partial class FormulaBase
    {
        /// <summary>Simple moving average of the last n bars (n a number or a per-bar series); n of 0 averages all bars.</summary>
        public static FormulaData MA(FormulaData p0, FormulaData n)
        {
            return Window(p0, n, (v, s, e) =>
            {
                double sum = 0;
                for (int i = s; i <= e; i++)
                    sum += v[i];
                return sum / (e - s + 1);
            }, true);
        }

        /// <summary>The average of all bars so far.</summary>
        public static FormulaData MA(FormulaData p0) => MA(p0, 0);

        public static FormulaData MA(FormulaData p0, double n) => MA(p0, new FormulaData(n));

        /// <summary>
        /// Exponential moving average with alpha 2/(n+1), started from the first value:
        /// EMA = alpha*X + (1-alpha)*EMA[1].
        /// </summary>
        public static FormulaData EMA(FormulaData p0, FormulaData n)
        {
            return Recursive(p0, (v, i) => v[i], (prev, x, i) =>
            {
                double a = 2.0 / (n.Get(i) + 1);
                return double.IsNaN(a) ? double.NaN : a * x + (1 - a) * prev;
            });
        }

        public static FormulaData EMA(FormulaData p0, double n) => EMA(p0, new FormulaData(n));

        /// <summary>
        /// Smoothed (Wilder) moving average with alpha 1/n, started from the first value:
        /// SMA = (X + (n-1)*SMA[1]) / n.
        /// </summary>
        public static FormulaData SMA(FormulaData p0, double p1)
        {
            return Recursive(p0, (v, i) => v[i], (prev, x, i) => (x + (p1 - 1) * prev) / p1);
        }

        /// <summary>Linearly weighted moving average: weights 1..n, the current bar weighing n.</summary>
        public static FormulaData WMA(FormulaData p0, double p1)
        {
            return Window(p0, p1, (v, s, e) =>
            {
                double sum = 0, weights = 0;
                for (int i = s; i <= e; i++)
                {
                    double w = i - s + 1;
                    sum += w * v[i];
                    weights += w;
                }
                return sum / weights;
            });
        }

        /// <summary>The linearly weighted moving average (as WMA).</summary>
        public FormulaData WEIGHTEDMA(FormulaData p0, double p1) => WMA(p0, p1);

        /// <summary>Hull moving average: WMA(2*WMA(X, n/2) - WMA(X, n), sqrt(n)).</summary>
        public static FormulaData HULLMA(FormulaData p0, double p1)
        {
            int half = (int)(p1 / 2);
            int root = (int)Math.Sqrt(p1);
            return WMA(2 * WMA(p0, Math.Max(half, 1)) - WMA(p0, p1), Math.Max(root, 1));
        }

        /// <summary>
        /// Kaufman adaptive moving average: efficiency ratio over p1 bars (net change / sum of
        /// bar changes) scales the smoothing between the fast (p2) and slow (p3) EMA constants,
        /// squared; started from the first value after the first full window.
        /// </summary>
        public FormulaData KAMA(FormulaData p0, double p1, double p2, double p3)
        {
            double[] v = Values(p0);
            int n = (int)p1;
            double fast = 2.0 / (p2 + 1), slow = 2.0 / (p3 + 1);
            var r = NaNs(v.Length);
            double prev = double.NaN;
            for (int i = 0; i < v.Length; i++)
            {
                if (n < 1 || i < n || double.IsNaN(v[i]) || double.IsNaN(v[i - n]))
                {
                    prev = double.NaN;
                    continue;
                }
                double change = Math.Abs(v[i] - v[i - n]);
                double volatility = 0;
                for (int j = i - n + 1; j <= i; j++)
                    volatility += Math.Abs(v[j] - v[j - 1]);
                double er = volatility == 0 ? 0 : change / volatility;
                double sc = Math.Pow(er * (fast - slow) + slow, 2);
                prev = double.IsNaN(prev) ? v[i - 1] + sc * (v[i] - v[i - 1]) : prev + sc * (v[i] - prev);
                r[i] = prev;
            }
            return new FormulaData(r);
        }

        /// <summary>
        /// Two-pole Butterworth low-pass filter (Ehlers) with the cut-off period MA_Period:
        /// a = exp(-sqrt(2)*pi/P), b = 2a*cos(sqrt(2)*pi/P), c2 = b, c3 = -a*a, c1 = (1-b+a*a)/4;
        /// F = c1*(X + 2*X[1] + X[2]) + c2*F[1] + c3*F[2], the first two bars the input itself.
        /// </summary>
        public FormulaData BUTTERWORTHFILTER_2POLE(FormulaData p0, double MA_Period)
        {
            double[] v = Values(p0);
            double a = Math.Exp(-Math.Sqrt(2) * Math.PI / MA_Period);
            double b = 2 * a * Math.Cos(Math.Sqrt(2) * Math.PI / MA_Period);
            double c2 = b, c3 = -a * a, c1 = (1 - b + a * a) / 4;
            var r = NaNs(v.Length);
            int run = 0;
            for (int i = 0; i < v.Length; i++)
            {
                if (double.IsNaN(v[i]))
                {
                    run = 0;
                    continue;
                }
                run++;
                r[i] = run < 3 ? v[i] : c1 * (v[i] + 2 * v[i - 1] + v[i - 2]) + c2 * r[i - 1] + c3 * r[i - 2];
            }
            return new FormulaData(r);
        }
    }
}

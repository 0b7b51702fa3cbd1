namespace JalveVel.Edge.Scripting
{
    /// <summary>Candle patterns used widely (the rare ones are in FormulaBase.Candles.cs).</summary>
    public abstract partial class FormulaBase
    {
        /// <summary>
        /// Three outside up/down (TA-Lib CDL3OUTSIDE): bar 2 engulfs bar 1's body with the opposite
        /// colour, and bar 3 closes beyond bar 2's close in bar 2's direction. 100 for three
        /// outside up, -100 for three outside down, 0 otherwise; reads the current bars.
        /// </summary>
        public static FormulaData CDL_THREE_OUTSIDE()
        {
            var dp = CurrentProvider;
            double[] o = Values(Column(dp, "OPEN")), c = Values(Column(dp, "CLOSE"));
            int n = Math.Min(o.Length, c.Length);
            var r = new double[n];
            for (int i = 2; i < n; i++)
            {
                double o1 = o[i - 2], c1 = c[i - 2], o2 = o[i - 1], c2 = c[i - 1], c3 = c[i];
                bool upEngulf = c2 > o2 && c1 < o1 && c2 > o1 && o2 < c1;
                bool downEngulf = c2 < o2 && c1 > o1 && o2 > c1 && c2 < o1;
                if (upEngulf && c3 > c2)
                    r[i] = 100;
                else if (downEngulf && c3 < c2)
                    r[i] = -100;
            }
            return new FormulaData(r);
        }
    }
}

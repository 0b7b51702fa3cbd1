using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Expected-move cones: from a start bar's close P, the band P * e^(+-vol * sqrt(t / 365))
    /// for t calendar days after the start, on the start bar and every bar after it (the future
    /// bars a script asks for with REQUIRESFUTUREBARS included). The volatility is the start
    /// bar's implied volatility (the provider's "IV30" series, in percent), a fixed percentage,
    /// or the 20-bar historical volatility of the close (annualized over 252 bars). The lower
    /// and upper series passed in are filled; the result is the upper move (upper - P).
    /// </summary>
    public abstract partial class FormulaBase
    {
        private enum ConeVolatility { Implied, Fixed, Historical }

        /// <summary>Cone from the first bar dated on or after p0 (an OLE date), with implied volatility.</summary>
        public FormulaData EM_CONE_DATE(double p0, FormulaData p1, FormulaData p2) => Cone(StartAtDate(p0), ConeVolatility.Implied, 0, p1, p2);

        /// <summary>Cone from the bar dated p0 with the fixed volatility p1 percent.</summary>
        public static FormulaData EM_CONE_DATE_FIXEDVOL(FormulaData p0, double p1, FormulaData p2, FormulaData p3) => Cone(StartAtDate(p0.LASTVALUE), ConeVolatility.Fixed, p1, p2, p3);

        /// <summary>Cone from the bar dated p0 with the historical volatility.</summary>
        public static FormulaData EM_CONE_DATE_HV(FormulaData p0, FormulaData p1, FormulaData p2) => Cone(StartAtDate(p0.LASTVALUE), ConeVolatility.Historical, 0, p1, p2);

        /// <summary>Cone from the bar p0 bars before the last bar with a close, with implied volatility.</summary>
        public static FormulaData EM_CONE_OFFSET(double p0, FormulaData p1, FormulaData p2) => Cone(StartAtOffset(p0), ConeVolatility.Implied, 0, p1, p2);

        /// <summary>Cone from the bar p0 bars before the last bar with a close, with the fixed volatility p1 percent.</summary>
        public static FormulaData EM_CONE_OFFSET_FIXEDVOL(double p0, double p1, FormulaData p2, FormulaData p3) => Cone(StartAtOffset(p0), ConeVolatility.Fixed, p1, p2, p3);

        /// <summary>Cone from the bar p0 bars before the last bar with a close, with the historical volatility.</summary>
        public static FormulaData EM_CONE_OFFSET_HV(double p0, FormulaData p1, FormulaData p2) => Cone(StartAtOffset(p0), ConeVolatility.Historical, 0, p1, p2);

        private static int StartAtDate(double date) => double.IsNaN(date) ? -1 : RareKernels.FirstBarOnOrAfter(Bars("DATE"), date);

        private static int StartAtOffset(double offset)
        {
            double[] c = Bars("CLOSE");
            int last = c.Length - 1;
            while (last >= 0 && double.IsNaN(c[last]))
                last--;
            int start = last - (int)offset;
            return last < 0 || start < 0 ? -1 : start;
        }

        private static FormulaData Cone(int start, ConeVolatility kind, double fixedPct, FormulaData lower, FormulaData upper)
        {
            IDataProvider dp = CurrentProvider;
            double[] dates = Bars("DATE"), c = Bars("CLOSE");
            int n = dates.Length;
            double[] lo = NaNs(n), hi = NaNs(n), move = NaNs(n);
            double vol = double.NaN;
            if (start >= 0 && start < n)
            {
                if (kind == ConeVolatility.Fixed)
                    vol = fixedPct / 100;
                else if (kind == ConeVolatility.Implied)
                    vol = Values(Column(dp, "IV30")).ElementAtOrDefault(start) / 100;
                else
                    vol = STDP(LN(new FormulaData(c) / REF(new FormulaData(c), 1)), 20).Get(start) * Math.Sqrt(252);
            }
            double p = start >= 0 && start < n ? c[start] : double.NaN;
            if (!double.IsNaN(vol) && !double.IsNaN(p))
                for (int i = start; i < n; i++)
                {
                    if (double.IsNaN(dates[i]))
                        continue;
                    double t = Math.Sqrt(Math.Max(0, Math.Floor(dates[i]) - Math.Floor(dates[start])) / 365.0);
                    hi[i] = p * Math.Exp(vol * t);
                    lo[i] = p * Math.Exp(-vol * t);
                    move[i] = hi[i] - p;
                }
            Fill(lower, lo);
            Fill(upper, hi);
            return new FormulaData(move);
        }
    }
}

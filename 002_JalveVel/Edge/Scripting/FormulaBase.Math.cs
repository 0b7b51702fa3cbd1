namespace JalveVel.Edge.Scripting
{
    /// <summary>Bar-by-bar arithmetic functions (a constant stays a constant).</summary>
    public abstract partial class FormulaBase
    {
        public static FormulaData ABS(FormulaData p0) => FormulaData.Map(p0, Math.Abs);

        /// <summary>Square root (NaN for negative values).</summary>
        public static FormulaData SQRT(FormulaData p0) => FormulaData.Map(p0, Math.Sqrt);

        /// <summary>Natural logarithm (NaN for values at or below 0).</summary>
        public static FormulaData LOG(FormulaData p0) => FormulaData.Map(p0, x => x > 0 ? Math.Log(x) : double.NaN);

        public static FormulaData EXP(FormulaData p0) => FormulaData.Map(p0, Math.Exp);

        /// <summary>Rounded to p1 decimals, halves away from zero.</summary>
        public static FormulaData ROUND(FormulaData p0, int p1)
        {
            return FormulaData.Map(p0, x => double.IsNaN(x) ? x : Math.Round(x, Math.Max(0, Math.Min(p1, 15)), MidpointRounding.AwayFromZero));
        }

        /// <summary>Rounded to a whole number, halves away from zero.</summary>
        public static FormulaData ROUND(double p0) => ROUND(new FormulaData(p0), 0);
    }
}

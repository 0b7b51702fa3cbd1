using System.Globalization;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>Number formatting for the chart's value text and axes.</summary>
    public static class FormulaHelper
    {
        /// <summary>The value in the format ("f2", "n0", ...); empty for a missing value (NaN or infinite).</summary>
        public static string FormatDouble(double value, string format)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return "";
            return value.ToString(string.IsNullOrEmpty(format) ? "f2" : format, CultureInfo.CurrentCulture);
        }
    }
}

using System.Globalization;

namespace JalveVel.Core
{
    /// <summary>
    /// Numbers as the scripts write them (script parameters and formula arguments): a point for
    /// the decimals whatever the user's culture, no thousands separators.
    /// </summary>
    public static class ScriptNumber
    {
        /// <summary>The number in the text; FormatException when the text holds none.</summary>
        public static decimal ParseDecimal(string text)
        {
            if (decimal.TryParse((text ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value))
                return value;
            throw new FormatException("'" + text + "' is not a number.");
        }

        /// <summary>The number as a script writes it ("10", "0.5"), without trailing zeros.</summary>
        public static string Format(decimal value)
        {
            return (value / 1.0000000000000000000000000000m).ToString(CultureInfo.InvariantCulture);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace JalveVel.Edge.Scripting
{
    /// <summary>The bar range a candle setting measures.</summary>
    public enum CandleRangeType { RealBody, HighLow, Shadows }

    /// <summary>
    /// One candle setting of the candle patterns: which range is averaged, over how many bars
    /// before the bar (0: the bar itself), times what factor.
    /// </summary>
    public sealed class CandleSetting
    {
        public CandleSetting(string name, CandleRangeType range, int period, double factor)
        {
            Name = name;
            Range = range;
            Period = period;
            Factor = factor;
        }

        public string Name { get; }
        public CandleRangeType Range { get; set; }
        public int Period { get; set; }
        public double Factor { get; set; }
    }

    /// <summary>
    /// The settings the candle patterns (the CDL_ functions) measure bars by, with the usual
    /// defaults (as in TA-Lib). They can be changed, saved to a file and loaded from it.
    /// </summary>
    public static class CandleSettings
    {
        public static readonly CandleSetting BodyLong = new CandleSetting("BodyLong", CandleRangeType.RealBody, 10, 1.0);
        public static readonly CandleSetting BodyShort = new CandleSetting("BodyShort", CandleRangeType.RealBody, 10, 1.0);
        public static readonly CandleSetting BodyDoji = new CandleSetting("BodyDoji", CandleRangeType.HighLow, 10, 0.1);
        public static readonly CandleSetting ShadowLong = new CandleSetting("ShadowLong", CandleRangeType.RealBody, 0, 1.0);
        public static readonly CandleSetting ShadowVeryLong = new CandleSetting("ShadowVeryLong", CandleRangeType.RealBody, 0, 2.0);
        public static readonly CandleSetting ShadowShort = new CandleSetting("ShadowShort", CandleRangeType.Shadows, 10, 1.0);
        public static readonly CandleSetting ShadowVeryShort = new CandleSetting("ShadowVeryShort", CandleRangeType.HighLow, 10, 0.1);
        public static readonly CandleSetting Near = new CandleSetting("Near", CandleRangeType.HighLow, 5, 0.2);
        public static readonly CandleSetting Far = new CandleSetting("Far", CandleRangeType.HighLow, 5, 0.6);
        public static readonly CandleSetting Equal = new CandleSetting("Equal", CandleRangeType.HighLow, 5, 0.05);

        public static IReadOnlyList<CandleSetting> All { get; } = new[] { BodyLong, BodyShort, BodyDoji, ShadowLong, ShadowVeryLong, ShadowShort, ShadowVeryShort, Near, Far, Equal };

        private static readonly CandleSetting[] defaults = All.Select(s => new CandleSetting(s.Name, s.Range, s.Period, s.Factor)).ToArray();

        public static void ResetToDefaults()
        {
            for (int i = 0; i < defaults.Length; i++)
            {
                All[i].Range = defaults[i].Range;
                All[i].Period = defaults[i].Period;
                All[i].Factor = defaults[i].Factor;
            }
        }

        /// <summary>Writes the settings, one a line: "Name=Range,Period,Factor".</summary>
        public static void Save(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, All.Select(s => s.Name + "=" + s.Range + "," + s.Period.ToString(CultureInfo.InvariantCulture) + "," + s.Factor.ToString("R", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Reads settings written by Save; a missing file changes nothing, and a line that names no
        /// setting or cannot be read is skipped.
        /// </summary>
        public static void Load(string path)
        {
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0)
                    continue;
                CandleSetting setting = All.FirstOrDefault(s => s.Name == line.Substring(0, eq).Trim());
                string[] parts = line.Substring(eq + 1).Split(',');
                if (setting == null || parts.Length != 3
                    || !Enum.TryParse(parts[0].Trim(), out CandleRangeType range)
                    || !int.TryParse(parts[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int period)
                    || !double.TryParse(parts[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double factor))
                    continue;
                setting.Range = range;
                setting.Period = period;
                setting.Factor = factor;
            }
        }
    }
}

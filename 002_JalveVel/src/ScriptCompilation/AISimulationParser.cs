using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using JalveVel.Reports;
using Serilog;

namespace JalveVel.ScriptCompilation
{
    /// <summary>
    /// Reads the text the AI Simulation Builder gives: a "[Settings]" section of "Name = Value"
    /// (or "Name: Value") lines naming trade simulation settings, and a "[Script]" section with
    /// the entry script's code. Text with no section heading is all script. Blank lines and lines
    /// starting with # in the settings, and ``` fence lines anywhere, are skipped.
    /// </summary>
    public static class AISimulationParser
    {
        /// <summary>
        /// What the text holds: the script's code and the settings by name as written.
        /// </summary>
        public class ParsedSimulation
        {
            public string ScriptCode { get; set; } = string.Empty;
            public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        public static ParsedSimulation Parse(string text)
        {
            ParsedSimulation parsed = new ParsedSimulation();
            List<string> script = new List<string>();
            bool inSettings = false;

            using (StringReader reader = new StringReader(text ?? string.Empty))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string trimmed = line.Trim();
                    if (trimmed.StartsWith("```"))
                    {
                        continue;
                    }
                    if (trimmed.Equals("[Settings]", StringComparison.OrdinalIgnoreCase))
                    {
                        inSettings = true;
                        continue;
                    }
                    if (trimmed.Equals("[Script]", StringComparison.OrdinalIgnoreCase))
                    {
                        inSettings = false;
                        continue;
                    }

                    if (!inSettings)
                    {
                        script.Add(line);
                        continue;
                    }
                    if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                    {
                        continue;
                    }

                    // "Name = Value" or "Name: Value"; the first separator splits, so a value may
                    // hold either ("EntryScript = My.Trend(20)").
                    int split = trimmed.IndexOfAny(new[] { '=', ':' });
                    if (split <= 0)
                    {
                        throw new FormatException($"Setting line without a value: {trimmed}");
                    }
                    parsed.Settings[trimmed.Substring(0, split).Trim()] = trimmed.Substring(split + 1).Trim();
                }
            }

            parsed.ScriptCode = string.Join(Environment.NewLine, script).Trim();
            return parsed;
        }

        /// <summary>
        /// Trade simulation settings with the defaults, and each named setting in place, spaces in
        /// names ignored ("Use Stop Script = true"). Names of the program's simulation
        /// configuration (the Simulation Settings sheet that Export writes and Import reads:
        /// EntryBar, InitialEquity, UseFixedHoldPeriod, MarketTimingSymbol, percentages as
        /// fractions) are read as that sheet is read; other names are the settings' property
        /// names. Unknown names are logged and left out.
        /// </summary>
        public static TradeSimulationSettings ApplySettings(Dictionary<string, string> settings)
        {
            TSSimulationSettingsWrapper sheet = TSSimulationSettingsWrapper.Create(SpreadsheetGear.Factory.GetWorkbook());
            Dictionary<string, string> byProperty = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> setting in settings)
            {
                string name = setting.Key.Replace(" ", string.Empty);
                if (TSSimulationSettingsWrapper.IsSettingName(name))
                    sheet.WriteSetting(name, setting.Value);
                else
                    byProperty[name] = setting.Value;
            }
            TradeSimulationSettings result = sheet.ReadSettings();
            Dictionary<string, PropertyInfo> properties = typeof(TradeSimulationSettings)
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                .ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);

            foreach (KeyValuePair<string, string> setting in byProperty)
            {
                PropertyInfo property;
                if (!properties.TryGetValue(setting.Key, out property))
                {
                    Log.Warning("Paste AI Simulation: unknown setting {Setting} left out", setting.Key);
                    continue;
                }
                property.SetValue(result, convert(setting.Value, property.PropertyType));
            }
            return result;
        }

        private static object convert(string value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return Enum.Parse(target, value.Replace(" ", string.Empty), true);
            }
            if (target == typeof(DateTime))
            {
                return DateTime.Parse(value, CultureInfo.InvariantCulture);
            }
            return TypeDescriptor.GetConverter(target).ConvertFromInvariantString(value);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using JalveVel.Edge;
using JalveVel.Edge.TechnicalAnalysis;
using Serilog;

namespace JalveVel.Reports
{
    /// <summary>
    /// Writes a selector as one line of text and reads it back: its class name, then its settings
    /// in brackets, "RankBySelectorValue (SelectN=2, TopOrBottom=Bottom)". This is the text of a
    /// template's ER_SETTING_RANK_SELECTOR cell, of a Simulation Settings sheet and of Copy as
    /// text, and what a selector file in the user's selectors folders holds. A value with a comma,
    /// bracket, equals sign or quote is written in double quotes (quotes doubled).
    /// </summary>
    public static class RankSelectorSerializer
    {
        public const string FileExtension = ".selector";

        public static string Serialize(Selector selector)
        {
            if (selector == null)
                return null;
            List<string> settings = new List<string>();
            foreach (PropertyInfo p in settingProperties(selector.GetType()))
            {
                object value = p.GetValue(selector, null);
                if (value == null)
                    continue;
                string text = TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(value);
                settings.Add(p.Name + "=" + quote(text));
            }
            return selector.GetType().Name + " (" + string.Join(", ", settings) + ")";
        }

        /// <summary>
        /// The event selector the text describes; null when the text names no event selector or a
        /// setting cannot be read.
        /// </summary>
        public static EventSelector Deserialize(string text)
        {
            return DeserializeSelector(text) as EventSelector;
        }

        /// <summary>
        /// The selector of any kind the text describes; null when it cannot be read.
        /// </summary>
        public static Selector DeserializeSelector(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            text = text.Trim();
            int open = text.IndexOf('(');
            string typeName = (open < 0 ? text : text.Substring(0, open)).Trim();
            Type type = findSelectorType(typeName);
            if (type == null)
                return null;

            try
            {
                Selector selector = (Selector)Activator.CreateInstance(type);
                if (open >= 0)
                {
                    int close = text.LastIndexOf(')');
                    string inner = close > open ? text.Substring(open + 1, close - open - 1) : text.Substring(open + 1);
                    Dictionary<string, PropertyInfo> properties = settingProperties(type).ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);
                    foreach (string setting in splitSettings(inner))
                    {
                        int eq = setting.IndexOf('=');
                        if (eq <= 0)
                            continue;
                        string name = setting.Substring(0, eq).Trim();
                        string value = unquote(setting.Substring(eq + 1).Trim());
                        PropertyInfo p;
                        if (!properties.TryGetValue(name, out p))
                            continue;
                        p.SetValue(selector, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(value), null);
                    }
                }
                return selector;
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Could not read the selector {Text}", text);
                return null;
            }
        }

        /// <summary>
        /// Saves the selector's text as a file.
        /// </summary>
        public static void SaveToFile(Selector selector, string filename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            File.WriteAllText(filename, Serialize(selector) + Environment.NewLine, Encoding.UTF8);
        }

        /// <summary>
        /// The selector a file saved by SaveToFile holds; null when it cannot be read.
        /// </summary>
        public static Selector LoadFromFile(string filename)
        {
            return DeserializeSelector(File.ReadAllText(filename, Encoding.UTF8));
        }

        // The settings: public read-write properties that are not series functions.
        private static IEnumerable<PropertyInfo> settingProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                            && !typeof(SeriesFunction).IsAssignableFrom(p.PropertyType)
                            && TypeDescriptor.GetConverter(p.PropertyType).CanConvertFrom(typeof(string)));
        }

        private static Type findSelectorType(string name)
        {
            IEnumerable<Assembly> assemblies = new[] { typeof(RankSelectorSerializer).Assembly }
                .Concat(AppDomain.CurrentDomain.GetAssemblies());
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                Type found = types.FirstOrDefault(t => !t.IsAbstract && typeof(Selector).IsAssignableFrom(t)
                    && (string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                    && t.GetConstructor(Type.EmptyTypes) != null);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static string quote(string text)
        {
            if (text.IndexOfAny(new[] { ',', '(', ')', '=', '"' }) < 0 && text.Trim() == text)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        private static string unquote(string text)
        {
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            return text;
        }

        // Splits on the commas outside quotes and brackets.
        private static IEnumerable<string> splitSettings(string inner)
        {
            int depth = 0, start = 0;
            bool inQuotes = false;
            for (int i = 0; i < inner.Length; i++)
            {
                char c = inner[i];
                if (c == '"')
                    inQuotes = !inQuotes;
                else if (inQuotes)
                    continue;
                else if (c == '(')
                    depth++;
                else if (c == ')')
                    depth--;
                else if (c == ',' && depth == 0)
                {
                    yield return inner.Substring(start, i - start);
                    start = i + 1;
                }
            }
            if (start < inner.Length)
                yield return inner.Substring(start);
        }
    }
}

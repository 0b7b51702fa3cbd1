using System.IO;
using System.Text.RegularExpressions;

namespace JalveVel.Core
{
    /// <summary>
    /// Reads the parts of the names the program gives its files and series: a report file is
    /// "Base yyyy-MM-dd HHmmss.xlsx" (" (2)" and so on when taken), a tagged trade list
    /// "Base_Tag yyyy-MM-dd HHmmss.xlsx", and a compound symbol "SYMBOL[Data Name]".
    /// </summary>
    public static class RegexUtilities
    {
        private static readonly Regex stampedName = new Regex(@"^(?<base>.*?)\s+\d{4}-\d{2}-\d{2} \d{6}( \(\d+\))?$");
        private static readonly Regex compoundSymbol = new Regex(@"^\s*(?<symbol>[^\[\]]+?)\s*\[(?<data>[^\]]*)\]\s*$");

        /// <summary>
        /// The file's name without folder, extension and the date and time a saved report adds:
        /// "C:\r\TradeSimulation 2024-01-02 101500.xlsx" gives "TradeSimulation".
        /// </summary>
        public static string GetBaseNameFromFilename(string filename)
        {
            string name = Path.GetFileNameWithoutExtension(filename ?? string.Empty);
            Match m = stampedName.Match(name);
            return m.Success ? m.Groups["base"].Value : name;
        }

        /// <summary>
        /// The tag of a tagged file's name: the part of its base name after the last "_"; empty
        /// when it has none.
        /// </summary>
        public static string GetTagFromFilename(string filename)
        {
            string baseName = GetBaseNameFromFilename(filename);
            int underscore = baseName.LastIndexOf('_');
            return underscore < 0 ? string.Empty : baseName.Substring(underscore + 1);
        }

        /// <summary>
        /// Splits "ABC[Close]" into "ABC" and "Close"; a plain symbol gives itself and an empty
        /// data name.
        /// </summary>
        public static void GetCompoundSymbolComponents(string compound, ref string baseSymbol, ref string dataName)
        {
            Match m = compoundSymbol.Match(compound ?? string.Empty);
            if (m.Success)
            {
                baseSymbol = m.Groups["symbol"].Value;
                dataName = m.Groups["data"].Value.Trim();
            }
            else
            {
                baseSymbol = (compound ?? string.Empty).Trim();
                dataName = string.Empty;
            }
        }
    }
}

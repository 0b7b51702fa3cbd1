using System.Xml.Linq;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using Serilog;

namespace JalveVel.Controls
{
    /// <summary>
    /// Finds the chart script files (the user's and the system ones) whose compiled library is
    /// missing, older than the file, or was compiled by another version of the program, so they
    /// can be compiled again. The version each file was last rebuilt with is kept in the state
    /// folder.
    /// </summary>
    internal static class ChartScriptRebuildScanner
    {
        private static readonly object sync = new object();

        private static string recordFilename => Path.Combine(PathResolver.ApplicationStateDir, "CompiledChartScripts.txt");

        public static List<ChartScriptRebuildItem> Scan()
        {
            var items = new List<ChartScriptRebuildItem>();
            Dictionary<string, string> records = readRecords();
            string version = VersionHelper.GetCurrentVersion().ToString();
            foreach (string dir in new[] { PathResolver.UserChartScriptsDir, PluginManager.SystemChartScriptsDir })
            {
                if (!Directory.Exists(dir))
                    continue;
                foreach (string xml in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    int count = scriptCount(xml);
                    if (count < 0)
                        continue;
                    string dll = PluginManager.GetCompiledFilename(xml);
                    string reason = null;
                    if (!File.Exists(dll))
                        reason = "Not compiled";
                    else if (File.GetLastWriteTimeUtc(xml) > File.GetLastWriteTimeUtc(dll))
                        reason = "Changed since it was compiled";
                    else if (records.TryGetValue(Path.GetFullPath(xml), out string compiledWith) && compiledWith != version)
                        reason = "Compiled by version " + compiledWith;
                    if (reason != null)
                        items.Add(new ChartScriptRebuildItem { Name = Path.GetFileName(xml), XmlPath = xml, DllPath = dll, ScriptCount = count, Reason = reason });
                }
            }
            return items;
        }

        /// <summary>Notes that the file has been compiled by this version of the program.</summary>
        public static void RecordCompiled(string xmlPath)
        {
            lock (sync)
            {
                try
                {
                    Dictionary<string, string> records = readRecords();
                    records[Path.GetFullPath(xmlPath)] = VersionHelper.GetCurrentVersion().ToString();
                    Directory.CreateDirectory(PathResolver.ApplicationStateDir);
                    File.WriteAllLines(recordFilename, records.Select(r => r.Key + "\t" + r.Value));
                }
                catch (IOException exc)
                {
                    Log.Warning(exc, "The compile of {File} could not be recorded", xmlPath);
                }
            }
        }

        private static Dictionary<string, string> readRecords()
        {
            var records = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(recordFilename))
                return records;
            foreach (string line in File.ReadAllLines(recordFilename))
            {
                int tab = line.LastIndexOf('\t');
                if (tab > 0)
                    records[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
            return records;
        }

        // The number of scripts in a chart script file; -1 for a file that is no script library.
        private static int scriptCount(string xml)
        {
            try
            {
                XElement root = XDocument.Load(xml).Root;
                return root?.Name == "FormulaSpace" ? root.Descendants("FormulaProgram").Count() : -1;
            }
            catch (Exception exc)
            {
                Log.Warning(exc, "Chart script file {File} could not be read", xml);
                return -1;
            }
        }
    }
}

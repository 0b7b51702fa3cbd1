using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Serilog;

namespace JalveVel.Edge
{
    /// <summary>
    /// A symbol list kept in a text file: one symbol a line, optionally followed by a comma (or
    /// tab) and its name. Lines starting with "#" hold the list's settings ("#DataProvider=",
    /// "#AllowDataUpdates=", "#NotUsed=" with the unticked symbols).
    /// </summary>
    public class FileSystemSymbolList : SymbolList
    {
        string filename;
        readonly bool isSystemList;

        /// <summary>
        /// The list of the file; a file that does not exist yet gives an empty list. A null
        /// category means the category the folder of the file names.
        /// </summary>
        public FileSystemSymbolList(string category, string filename, bool isSystemList)
        {
            this.filename = filename;
            this.isSystemList = isSystemList;
            Category = category ?? SymbolListManager.Instance.GetCategoryOfFile(filename);
            if (File.Exists(filename))
                Load();
        }

        public string Filename => filename;

        public override string ListIdentifier => filename;

        public override string DisplayName => Path.GetFileNameWithoutExtension(filename);

        public override bool IsSystemList => isSystemList;

        public override string SymbolListSourceDisplayName => isSystemList ? "System list" : "File: " + Path.GetFileName(filename);

        public void Load()
        {
            List<SymbolInfo> read = new List<SymbolInfo>();
            HashSet<string> notUsed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string raw in File.ReadAllLines(filename))
            {
                string line = raw.Trim();
                if (line.Length == 0)
                    continue;
                if (line.StartsWith("#", StringComparison.Ordinal))
                {
                    int eq = line.IndexOf('=');
                    if (eq < 0)
                        continue;
                    string key = line.Substring(1, eq - 1).Trim();
                    string value = line.Substring(eq + 1).Trim();
                    if (key.Equals("DataProvider", StringComparison.OrdinalIgnoreCase))
                        Metadata.PriceDataProviderGlobalName = value;
                    else if (key.Equals("AllowDataUpdates", StringComparison.OrdinalIgnoreCase))
                        Metadata.AllowDataUpdates = !value.Equals("false", StringComparison.OrdinalIgnoreCase);
                    else if (key.Equals("NotUsed", StringComparison.OrdinalIgnoreCase))
                        notUsed.UnionWith(value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
                    continue;
                }
                int split = line.IndexOfAny(new[] { ',', '\t' });
                string symbol = split < 0 ? line : line.Substring(0, split).Trim();
                string name = split < 0 ? null : line.Substring(split + 1).Trim().Trim('"');
                read.Add(new SymbolInfo(symbol, string.IsNullOrEmpty(name) ? null : name));
            }
            foreach (SymbolInfo s in read)
                s.Use = !notUsed.Contains(s.Symbol);
            SetSymbols(read);
        }

        /// <summary>
        /// Writes the list to its file and shows it among the lists.
        /// </summary>
        public override void Save()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Metadata.PriceDataProviderGlobalName))
                sb.AppendLine("#DataProvider=" + Metadata.PriceDataProviderGlobalName);
            if (!Metadata.AllowDataUpdates)
                sb.AppendLine("#AllowDataUpdates=false");
            List<string> notUsed = symbols.Where(s => !s.Use).Select(s => s.Symbol).ToList();
            if (notUsed.Count > 0)
                sb.AppendLine("#NotUsed=" + string.Join(",", notUsed));
            foreach (SymbolInfo s in symbols)
                sb.AppendLine(string.IsNullOrEmpty(s.Name) ? s.Symbol : s.Symbol + "," + s.Name);

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            File.WriteAllText(filename, sb.ToString());
            Log.Debug("Saved symbol list {Filename}", filename);
            SymbolListManager.Instance.Refresh();
        }

        /// <summary>
        /// Saves the list under another file name (a rename), removing the old file.
        /// </summary>
        public void SaveAs(string newFilename)
        {
            string old = filename;
            filename = newFilename;
            Category = SymbolListManager.Instance.GetCategoryOfFile(newFilename);
            if (!string.Equals(Path.GetFullPath(old), Path.GetFullPath(newFilename), StringComparison.OrdinalIgnoreCase) && File.Exists(old))
                File.Delete(old);
            Save();
        }

        public override void Delete()
        {
            if (isSystemList)
                throw new InvalidOperationException("System symbol lists cannot be deleted.");
            DeleteCache();
            if (File.Exists(filename))
                File.Delete(filename);
            SymbolListManager.Instance.Refresh();
        }
    }
}

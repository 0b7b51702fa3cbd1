/*
 * Builds and serves the template library in two passes: GetAllTemplates scans both folders and
 * opens each workbook for its settings, then LoadLibraryFromTemplates indexes those items by path,
 * reads the category files into the Categories table and a category-to-templates map, and marks
 * favourites. Both maps are guarded by sync and replaced whole on each load, so
 * GetTemplatesInCategory and GetSystemConfigSelectedTemplate return nothing until a load has run.
 * The user config XML is never cached: every read or save method loads the file afresh, edits its
 * elements and writes it back whole. The picker follows rebuilds through the reset events and
 * favourite changes through LibraryItemChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JalveVel.Business;
using JalveVel.Reports;
using Serilog;
using SpreadsheetGear;

namespace JalveVel.Core
{
    /// <summary>
    /// The template library of the Excel Templates page. Its categories are the .category.xml
    /// files of the program's and the user's template folders; each lists template workbooks by
    /// file name (relative to its folder), as &lt;Category Name="..." Order="n"&gt;&lt;Template
    /// File="..."/&gt;&lt;/Category&gt;. "My Templates" holds every template of the user's folder and
    /// "Favorites" the user's favourites. The user's own order of categories and templates, the
    /// favourites and the last selection are kept in the user config file.
    /// </summary>
    public class ExcelTemplateLibrary
    {
        /// <summary>
        /// Used both as the search pattern for category files and as the suffix removed for a
        /// fallback name, e.g. "Bonds.category.xml" gives "Bonds".
        /// </summary>
        public const string CategoryExtension = ".category.xml";

        /// <summary>
        /// The private constructor leaves Instance as the only way in; Lazy's default mode builds
        /// the single library once even if threads race on first use.
        /// </summary>
        private static readonly Lazy<ExcelTemplateLibrary> instance = new Lazy<ExcelTemplateLibrary>(() => new ExcelTemplateLibrary());
        public static ExcelTemplateLibrary Instance => instance.Value;

        /// <summary>
        /// Taken by LoadLibraryFromTemplates, GetTemplatesInCategory and favoriteChanged around
        /// their use of the two maps below.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Loaded templates keyed by full path, case-insensitive; favourite flags are set on these
        /// same item objects, which GetTemplatesInCategory hands out.
        /// </summary>
        private Dictionary<string, ExcelTemplateLibraryItem> templatesByFile = new Dictionary<string, ExcelTemplateLibraryItem>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Category file path mapped to the full paths its Template elements name, resolved against
        /// the category file's folder.
        /// </summary>
        private Dictionary<string, List<string>> categoryTemplates = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Begin and End bracket every rebuild, End even when the rebuild throws;
        /// LibraryItemChanged follows each favourite add or remove.
        /// </summary>
        public event EventHandler<EventArgs> BeginLibraryReset;
        public event EventHandler<EventArgs> EndLibraryReset;
        public event EventHandler<ExcelTemplateLibraryItemEventArgs> LibraryItemChanged;

        /// <summary>
        /// The categories ("Categories": Filename, Name, Icon, Order, LibraryItem) the picker binds
        /// to.
        /// </summary>
        public DataSet TemplateDataSet { get; } = new DataSet("TemplateLibrary");

        private ExcelTemplateLibrary()
        {
            // The columns are fixed here once; rows are rebuilt by each load, and the Order column
            // is read back by SaveCategores and GetSystemConfigSelectedTemplate.
            DataTable categories = TemplateDataSet.Tables.Add("Categories");
            categories.Columns.Add("Filename", typeof(string));
            categories.Columns.Add("Name", typeof(string));
            categories.Columns.Add("Icon", typeof(System.Drawing.Image));
            categories.Columns.Add("Order", typeof(decimal));
            categories.Columns.Add("LibraryItem", typeof(object));
        }

        private DataTable Categories => TemplateDataSet.Tables["Categories"];

        /// <summary>
        /// Makes the user's template and config folders, and an empty user config when there is
        /// none.
        /// </summary>
        public void PrepareUserConfig()
        {
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(PathResolver.ExcelTemplatesDir);
            Directory.CreateDirectory(PathResolver.UserConfigDir);
            if (!File.Exists(PathResolver.UserCategoryConfigXmlFilename))
                new XDocument(new XElement("TemplateLibrary")).Save(PathResolver.UserCategoryConfigXmlFilename);
        }

        /// <summary>
        /// Every template workbook of the program's and the user's template folders, read for its
        /// type, lookahead, help page and use of the symbol list. Workbooks that fail to open are
        /// logged and left out.
        /// </summary>
        public static List<ExcelTemplateLibraryItem> GetAllTemplates()
        {
            var templates = new List<ExcelTemplateLibraryItem>();
            // Each folder carries its system flag; the program's folder comes first, so its
            // templates precede the user's in the result.
            foreach (var folder in new[] { (PathResolver.SystemExcelTemplatesDir, true), (PathResolver.ExcelTemplatesDir, false) })
            {
                if (!Directory.Exists(folder.Item1))
                    continue;
                // Subfolders are included and names are sorted case-insensitively, so the result
                // order does not depend on the file system's listing order.
                foreach (string filename in Directory.GetFiles(folder.Item1, "*.xlsx", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    // Skips the "~$" owner files Excel leaves beside workbooks it has open.
                    if (Path.GetFileName(filename).StartsWith("~$"))
                        continue;
                    try
                    {
                        // A workbook that throws is only logged, so one bad file never stops the
                        // scan.
                        templates.Add(readTemplate(filename, folder.Item2));
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex, "Template {Filename} could not be read", filename);
                    }
                }
            }
            return templates;
        }

        private static ExcelTemplateLibraryItem readTemplate(string filename, bool isSystem)
        {
            IWorkbook workbook = ExcelReportsHelper.OpenTemplateViaStream(filename);
            try
            {
                // A name the workbook does not define is treated as null below, giving false or an
                // empty URL.
                IName lookahead = workbook.Names["ER_SETTING_LOOKAHEAD"];
                IName help = workbook.Names["ER_HELP_URL"];
                // Lookahead takes a boolean cell value as is, otherwise the text "TRUE" in any
                // case; the help URL prefers the name's comment over the cell's text.
                return new ExcelTemplateLibraryItem
                {
                    Filename = filename,
                    Name = Path.GetFileNameWithoutExtension(filename),
                    TemplateType = ExcelReportsHelper.GetTemplateType(workbook),
                    IsSystemTemplate = isSystem,
                    UsesSymbolList = workbook.Names.Any(n => ExcelReportsHelper.ExtractAfterExclamation(n.Name).StartsWith("ER_SYMBOL", StringComparison.OrdinalIgnoreCase)),
                    DeclaresLookahead = lookahead?.RefersToRange?.Value is bool flag ? flag : string.Equals(lookahead?.RefersToRange?.Text, "TRUE", StringComparison.OrdinalIgnoreCase),
                    HelpPageUrl = help == null ? string.Empty : (!string.IsNullOrEmpty(help.Comment) ? help.Comment : help.RefersToRange?.Text ?? string.Empty),
                };
            }
            finally
            {
                // Closed in finally so a workbook whose names fail to read is still released.
                workbook.Close();
            }
        }

        public void LoadLibraryFromFiles()
        {
            LoadLibraryFromTemplates(GetAllTemplates());
        }

        /// <summary>
        /// Rebuilds the categories from the category files around the given templates, telling the
        /// picker before and after.
        /// </summary>
        public void LoadLibraryFromTemplates(List<ExcelTemplateLibraryItem> templates)
        {
            // Raised before the lock is taken, so handlers see the old state; the matching End is
            // in finally.
            BeginLibraryReset?.Invoke(this, EventArgs.Empty);
            try
            {
                lock (sync)
                {
                    // Grouping by path first means two items whose paths differ only in case keep
                    // just the first instead of making ToDictionary throw.
                    templatesByFile = templates.GroupBy(t => t.Filename, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
                    categoryTemplates = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
                    // Read once and used both for the category order and for the favourite flags.
                    XElement config = loadUserConfig();
                    // A stored category lacking File keys under the empty string and one lacking
                    // Order gets 0; no Categories element gives an empty map.
                    var userOrder = config.Element("Categories")?.Elements("Category")
                        .ToDictionary(e => (string)e.Attribute("File") ?? string.Empty, e => (decimal?)e.Attribute("Order") ?? 0m, StringComparer.OrdinalIgnoreCase)
                        ?? new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
                    Categories.Clear();
                    // Only the top level of each existing folder is searched for category files,
                    // unlike the recursive template scan.
                    foreach (string folder in new[] { PathResolver.SystemExcelTemplatesDir, PathResolver.ExcelTemplatesDir }.Where(Directory.Exists))
                    {
                        foreach (string filename in Directory.GetFiles(folder, "*" + CategoryExtension))
                        {
                            try
                            {
                                XElement category = XDocument.Load(filename).Root;
                                string dir = Path.GetDirectoryName(filename);
                                // Relative paths such as "..\\x.xlsx" are normalised by
                                // GetFullPath; a Template element without File resolves to the
                                // folder itself, which no template matches.
                                categoryTemplates[filename] = category.Elements("Template")
                                    .Select(t => Path.GetFullPath(Path.Combine(dir, (string)t.Attribute("File") ?? string.Empty))).ToList();
                                // The Name attribute wins, else the file name without the suffix;
                                // the folder it came from decides IsSystemTemplate.
                                var item = new ExcelTemplateLibraryItem
                                {
                                    Filename = filename,
                                    Name = (string)category.Attribute("Name") ?? Path.GetFileName(filename).Replace(CategoryExtension, string.Empty),
                                    IsCategory = true,
                                    IsSystemTemplate = string.Equals(folder, PathResolver.SystemExcelTemplatesDir, StringComparison.OrdinalIgnoreCase),
                                };
                                DataRow row = Categories.NewRow();
                                row["Filename"] = filename;
                                row["Name"] = item.Name;
                                // The user's stored order wins, then the category's own Order,
                                // then 1000; e.g. Order="5" with a stored 2 gives 2, and neither
                                // gives 1000.
                                row["Order"] = userOrder.TryGetValue(filename, out decimal order) ? order : ((decimal?)category.Attribute("Order") ?? 1000m);
                                row["LibraryItem"] = item;
                                Categories.Rows.Add(row);
                            }
                            catch (Exception ex)
                            {
                                // A category file that fails to parse is logged and left out of
                                // the table.
                                Log.Warning(ex, "Template category {Filename} could not be read", filename);
                            }
                        }
                    }
                    // Runs on the freshly built items so their favourite flags match the config.
                    markFavorites(config);
                }
            }
            finally
            {
                EndLibraryReset?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The templates of a category in the user's order (else the category's), the ones not
        /// ordered yet after them.
        /// </summary>
        public List<ExcelTemplateLibraryItem> GetTemplatesInCategory(string categoryFilename)
        {
            lock (sync)
            {
                IEnumerable<string> files;
                XElement config = loadUserConfig();
                // My Templates is every loaded template not from the program's folder; Favorites
                // comes from the config; an unknown or null category gives an empty list.
                if (string.Equals(categoryFilename, PathResolver.SystemCategoryMyTemplatesFilename, StringComparison.OrdinalIgnoreCase))
                    files = templatesByFile.Values.Where(t => !t.IsSystemTemplate).Select(t => t.Filename);
                else if (string.Equals(categoryFilename, PathResolver.SystemCategoryFavoritesFilename, StringComparison.OrdinalIgnoreCase))
                    files = favorites(config);
                else if (categoryTemplates.TryGetValue(categoryFilename ?? string.Empty, out List<string> listed))
                    files = listed;
                else
                    files = Enumerable.Empty<string>();
                // The user's saved order for this category, or an empty list when none was saved.
                List<string> ordered = config.Elements("TemplateOrder")
                    .FirstOrDefault(e => string.Equals((string)e.Attribute("Category"), categoryFilename, StringComparison.OrdinalIgnoreCase))
                    ?.Elements("Template").Select(e => (string)e.Attribute("File")).ToList() ?? new List<string>();
                // Paths no longer loaded are dropped and repeats removed; unlisted ones sort last
                // and OrderBy is stable, so files [A,B,C] with saved order [C,A] come out C, A, B.
                return files.Where(f => templatesByFile.ContainsKey(f)).Distinct(StringComparer.OrdinalIgnoreCase)
                    .OrderBy(f => ordered.FindIndex(o => string.Equals(o, f, StringComparison.OrdinalIgnoreCase)) is int i && i >= 0 ? i : int.MaxValue)
                    .Select(f => templatesByFile[f]).ToList();
            }
        }

        public void SaveTemplatesInCategory(List<ExcelTemplateLibraryItem> templates, string categoryFilename)
        {
            XElement config = loadUserConfig();
            // Any earlier order of this category is removed first, so only one TemplateOrder entry
            // per category remains.
            config.Elements("TemplateOrder").Where(e => string.Equals((string)e.Attribute("Category"), categoryFilename, StringComparison.OrdinalIgnoreCase)).Remove();
            config.Add(new XElement("TemplateOrder", new XAttribute("Category", categoryFilename ?? string.Empty),
                templates.Select(t => new XElement("Template", new XAttribute("File", t.Filename)))));
            saveUserConfig(config);
        }

        /// <summary>
        /// Keeps the order of the categories as the picker has it (their Order column).
        /// </summary>
        public void SaveCategores()
        {
            XElement config = loadUserConfig();
            // Rewrites the whole category list from the table's current rows; a non-decimal Order
            // is stored as 0.
            config.Elements("Categories").Remove();
            config.Add(new XElement("Categories", Categories.Rows.Cast<DataRow>().Select(r =>
                new XElement("Category", new XAttribute("File", (string)r["Filename"]), new XAttribute("Order", r["Order"] is decimal d ? d : 0m)))));
            saveUserConfig(config);
        }

        public void SaveSelectedTemplate(string category, string template)
        {
            XElement config = loadUserConfig();
            // Only the latest selection is kept.
            config.Elements("Selected").Remove();
            config.Add(new XElement("Selected", new XAttribute("Category", category ?? string.Empty), new XAttribute("Template", template ?? string.Empty)));
            saveUserConfig(config);
        }

        public void GetUserConfigSelectedTemplate(out string category, out string template)
        {
            // Without a saved selection both outputs are empty strings.
            XElement selected = loadUserConfig().Element("Selected");
            category = (string)selected?.Attribute("Category") ?? string.Empty;
            template = (string)selected?.Attribute("Template") ?? string.Empty;
        }

        /// <summary>
        /// The program's first choice: the first category in order and its first template.
        /// </summary>
        public void GetSystemConfigSelectedTemplate(out string category, out string template)
        {
            // Ties keep table row order because OrderBy is stable; an empty table gives two empty
            // strings.
            DataRow first = Categories.Rows.Cast<DataRow>().OrderBy(r => r["Order"] is decimal d ? d : 0m).FirstOrDefault();
            category = first == null ? string.Empty : (string)first["Filename"];
            template = first == null ? string.Empty : GetTemplatesInCategory(category).FirstOrDefault()?.Filename ?? string.Empty;
        }

        public void AddToFavorites(string filename)
        {
            XElement config = loadUserConfig();
            // An existing favourite skips the write, yet the change is still announced below.
            if (!favorites(config).Contains(filename, StringComparer.OrdinalIgnoreCase))
            {
                XElement list = config.Element("Favorites");
                if (list == null)
                    config.Add(list = new XElement("Favorites"));
                list.Add(new XElement("Template", new XAttribute("File", filename)));
                saveUserConfig(config);
            }
            favoriteChanged(filename, config);
        }

        public void RemoveFromFavorites(string filename)
        {
            XElement config = loadUserConfig();
            // Removing a file that is not a favourite still saves the config and raises the
            // change.
            config.Element("Favorites")?.Elements("Template").Where(e => string.Equals((string)e.Attribute("File"), filename, StringComparison.OrdinalIgnoreCase)).Remove();
            saveUserConfig(config);
            favoriteChanged(filename, config);
        }

        /// <summary>
        /// Flags are recomputed for every item under the lock, and the event is raised after the
        /// lock is released; a path not in the library raises nothing.
        /// </summary>
        private void favoriteChanged(string filename, XElement config)
        {
            ExcelTemplateLibraryItem item;
            lock (sync)
            {
                markFavorites(config);
                templatesByFile.TryGetValue(filename ?? string.Empty, out item);
            }
            if (item != null)
                LibraryItemChanged?.Invoke(this, new ExcelTemplateLibraryItemEventArgs { LibraryItem = item });
        }

        private void markFavorites(XElement config)
        {
            // Case-insensitive, matching the path comparison of the template map.
            var set = new HashSet<string>(favorites(config), StringComparer.OrdinalIgnoreCase);
            foreach (ExcelTemplateLibraryItem template in templatesByFile.Values)
                template.IsFavorite = set.Contains(template.Filename);
        }

        private static IEnumerable<string> favorites(XElement config)
        {
            // Template elements with an empty or missing File are dropped; ToList returns a
            // snapshot, not a live view of the XML.
            return config.Element("Favorites")?.Elements("Template").Select(e => (string)e.Attribute("File")).Where(f => !string.IsNullOrEmpty(f)).ToList()
                   ?? new List<string>();
        }

        /// <summary>
        /// A missing or unparsable file yields an empty root, so a save that follows writes a
        /// config holding only what that save added.
        /// </summary>
        private static XElement loadUserConfig()
        {
            try
            {
                if (File.Exists(PathResolver.UserCategoryConfigXmlFilename))
                    return XDocument.Load(PathResolver.UserCategoryConfigXmlFilename).Root;
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Template library config {Filename} could not be read", PathResolver.UserCategoryConfigXmlFilename);
            }
            return new XElement("TemplateLibrary");
        }

        private static void saveUserConfig(XElement config)
        {
            // Recreated on each save so a deleted config folder does not make Save throw.
            Directory.CreateDirectory(PathResolver.UserConfigDir);
            new XDocument(config).Save(PathResolver.UserCategoryConfigXmlFilename);
        }
    }
}

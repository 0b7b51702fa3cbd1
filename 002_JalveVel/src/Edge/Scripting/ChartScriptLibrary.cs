using System.Reflection;
using JalveVel.Business;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using Serilog;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The chart script library: every FormulaBase class of the loaded script libraries (see
    /// PluginManager), listed by name and category, found by the formula strings templates and
    /// scripts use ("My.RSI2(14)[Out]"), with the script sources of the library files. Scripts
    /// compiled ad hoc and registered as high priority are found before the library's own.
    /// </summary>
    public static class ChartScriptLibrary
    {
        public const string MyScriptsCategory = "My Scripts";

        // The category each system script library is listed under, by file name, in list order.
        private static readonly (string File, string Category)[] systemCategories =
        {
            ("VALLATRO.dll", "System Indicators"),
            ("VALLATRO.Stop.dll", "System Indicators"),
            ("VALLATRO.Scan.dll", "System Scans"),
            ("VALLATRO.HPETF.dll", "High Probability ETF Trading"),
            ("VALLATRO.TALib.dll", "TALib Candle Pattern Scans"),
            ("VALLATRO.HK.dll", "HK Scripts"),
            ("VALLATRO.Options.dll", "Options Data Scripts"),
            ("VALLATRO.Earnings.dll", "Earnings Data Scripts"),
            ("VALLATRO.PR.dll", "Pattern Recognition Scripts"),
            ("VALLATRO.ND.dll", "Norgate Data Scripts"),
            ("VALLATRO.My.dll", MyScriptsCategory),
        };

        private static readonly object sync = new object();
        private static readonly List<Assembly> hiPriAssemblies = new List<Assembly>();
        private static readonly Dictionary<Assembly, List<DesignerCodeLibraryItem>> itemsByAssembly = new Dictionary<Assembly, List<DesignerCodeLibraryItem>>();
        private static readonly Dictionary<Assembly, Dictionary<string, List<Type>>> typesByAssembly = new Dictionary<Assembly, Dictionary<string, List<Type>>>();

        static ChartScriptLibrary()
        {
            // FML inside the scripts finds the newest copy of a recompiled library through here.
            FormulaBase.FormulaTypeResolver = findLibraryType;
        }

        /// <summary>Raised when the scripts of the library change (a library loaded or compiled again, scripts deleted).</summary>
        public static event EventHandler<EventArgs> OnLibraryUpdated;

        public static void NotifyLibraryUpdated()
        {
            OnLibraryUpdated?.Invoke(null, EventArgs.Empty);
        }

        #region Listing

        /// <summary>
        /// Every script of the loaded libraries as a library item, the favourites (by class full
        /// name) marked. The category is that of the library; the script group is the script's
        /// UserCategory.
        /// </summary>
        public static List<DesignerCodeLibraryItem> GetAllScripts(ICollection<string> favoriteScripts)
        {
            var result = new List<DesignerCodeLibraryItem>();
            foreach (PluginManager.ScriptLibrary library in PluginManager.Libraries)
            {
                foreach (DesignerCodeLibraryItem item in itemsOf(library))
                {
                    item.IsFavorite = favoriteScripts != null && favoriteScripts.Contains(item.CreateType.FullName);
                    result.Add(item);
                }
            }
            return result;
        }

        private static List<DesignerCodeLibraryItem> itemsOf(PluginManager.ScriptLibrary library)
        {
            lock (sync)
            {
                string source = PluginManager.GetSourceFilename(library.DllPath) ?? library.DllPath;
                if (itemsByAssembly.TryGetValue(library.Assembly, out List<DesignerCodeLibraryItem> items))
                {
                    // A library file can be written after its compiled library was loaded (My Scripts
                    // writes its file once the scripts compile), so the items take the file as it is now.
                    foreach (DesignerCodeLibraryItem cached in items)
                        cached.SourceFilename = source;
                    return items;
                }
                items = new List<DesignerCodeLibraryItem>();
                (string category, int sortOrder) = categoryOf(library);
                foreach (Type type in formulaTypes(library.Assembly))
                {
                    string description = "";
                    try
                    {
                        description = ((FormulaBase)Activator.CreateInstance(type)).Description;
                    }
                    catch (Exception exc)
                    {
                        Log.Warning(exc, "Script {Script} could not be created", type.FullName);
                    }
                    var events = type.GetCustomAttributes(typeof(ScriptEventsAttribute), false).OfType<ScriptEventsAttribute>().FirstOrDefault();
                    items.Add(new DesignerCodeLibraryItem
                    {
                        Name = type.Name,
                        DisplayName = type.Name,
                        Description = description,
                        CreateType = type,
                        Category = library.IsSystem ? DesignerCodeCategory.Chart : DesignerCodeCategory.UserScript,
                        DisplayCategory = category,
                        DisplayCategorySortOrder = sortOrder,
                        ScriptGroup = string.Join(", ", type.GetCustomAttributes(typeof(UserCategoryAttribute), false).OfType<UserCategoryAttribute>().Select(a => a.CategoryName)),
                        SourceFilename = source,
                        IsCodeEditable = !library.IsSystem,
                        IsSeriesSelector = true,
                        HasEntryEvents = events?.HasEntryEvents ?? false,
                        HasExitEvents = events?.HasExitEvents ?? false
                    });
                }
                itemsByAssembly[library.Assembly] = items;
                return items;
            }
        }

        private static (string Category, int SortOrder) categoryOf(PluginManager.ScriptLibrary library)
        {
            if (!library.IsSystem)
                return (MyScriptsCategory, 0);
            for (int i = 0; i < systemCategories.Length; i++)
                if (string.Equals(systemCategories[i].File, library.FileName, StringComparison.OrdinalIgnoreCase))
                    return (systemCategories[i].Category, systemCategories[i].Category == MyScriptsCategory ? 0 : i + 1);
            return (Path.GetFileNameWithoutExtension(library.FileName), systemCategories.Length + 1);
        }

        private static IEnumerable<Type> formulaTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => !t.IsAbstract && typeof(FormulaBase).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
        }

        #endregion

        #region Finding scripts

        /// <summary>
        /// A new instance of the script the formula string names ("Group.Name(args)[Output]#TF"),
        /// its parameters set from the args; null when no loaded script has the name.
        /// </summary>
        public static FormulaBase GetFormulaByName(string name)
        {
            return GetFormulaByName(null, name);
        }

        /// <summary>As GetFormulaByName, looking first in the given assembly (a script just compiled ad hoc).</summary>
        public static FormulaBase GetFormulaByName(Assembly first, string name)
        {
            FormulaSpec spec = FormulaSpec.Parse(name);
            if (string.IsNullOrEmpty(spec.Name))
                return null;
            Type type = (first != null ? match(new[] { first }, spec.Name) : null) ?? FormulaBase.FindFormulaType(spec.Name);
            if (type == null)
                return null;
            var formula = (FormulaBase)Activator.CreateInstance(type);
            if (spec.Args != null)
            {
                for (int i = 0; i < spec.Args.Count && i < formula.Params.Count; i++)
                    formula.Params[i].Value = spec.Args[i].Trim();
                formula.ApplyParams();
            }
            formula.CreateName = name.Trim();
            return formula;
        }

        /// <summary>Makes the scripts of an assembly compiled ad hoc win over every other script of the same name.</summary>
        internal static void RegisterHiPri(Assembly assembly)
        {
            lock (sync)
                hiPriAssemblies.Insert(0, assembly);
            NotifyLibraryUpdated();
        }

        // The engine's lookup: the ad-hoc scripts, then the newest copies of the loaded libraries,
        // the user's libraries before the system ones.
        private static Type findLibraryType(string name)
        {
            List<Assembly> assemblies;
            lock (sync)
                assemblies = hiPriAssemblies.ToList();
            List<PluginManager.ScriptLibrary> libraries = PluginManager.Libraries;
            assemblies.AddRange(libraries.Where(l => !l.IsSystem).Select(l => l.Assembly));
            assemblies.AddRange(libraries.Where(l => l.IsSystem).Select(l => l.Assembly));
            return match(assemblies, name);
        }

        // The class of the name as FML finds it, among the classes of the assemblies in their
        // order: an exact full name, then a full name ending in ".Name", then (for a name without a
        // group) the class name alone, ignoring case. A bare name shared by several scripts means
        // the one with the shortest namespace, the system script, as in the engine's own lookup.
        private static Type match(IEnumerable<Assembly> assemblies, string name)
        {
            string n = name.Trim();
            string shortName = n.Contains('.') ? n.Substring(n.LastIndexOf('.') + 1) : n;
            var candidates = new List<Type>();
            foreach (Assembly assembly in assemblies)
            {
                Dictionary<string, List<Type>> byName;
                lock (sync)
                {
                    if (!typesByAssembly.TryGetValue(assembly, out byName))
                    {
                        byName = formulaTypes(assembly).GroupBy(t => t.Name, StringComparer.OrdinalIgnoreCase)
                            .ToDictionary(g => g.Key, g => g.ToList(), StringComparer.OrdinalIgnoreCase);
                        typesByAssembly[assembly] = byName;
                    }
                }
                if (byName.TryGetValue(shortName, out List<Type> found))
                    candidates.AddRange(found);
            }
            return candidates.FirstOrDefault(t => string.Equals(t.FullName, n, StringComparison.OrdinalIgnoreCase))
                ?? candidates.FirstOrDefault(t => t.FullName != null && t.FullName.EndsWith("." + n, StringComparison.OrdinalIgnoreCase))
                ?? (n == shortName ? candidates.OrderBy(t => (t.Namespace ?? "").Count(ch => ch == '.')).FirstOrDefault() : null);
        }

        #endregion

        #region Sources

        /// <summary>A script of a library file with its source: what FindLibraryScriptWithSource finds.</summary>
        public class LibraryScript
        {
            public string Name { get; internal set; }
            public string NamespacedName { get; internal set; }
            public string SourceFile { get; internal set; }
            public string Source { get; internal set; }
        }

        /// <summary>
        /// The source (as ToScriptText writes it) of the script the formula string names: a
        /// script compiled ad hoc, else one of the library files. Null when none has it.
        /// </summary>
        public static string GetScriptSourceByName(string name)
        {
            string n = FormulaSpec.Parse(name).Name;
            if (string.IsNullOrEmpty(n))
                return null;
            string cached = AdHocScriptCompiler.GetCachedScriptSource(n)
                            ?? AdHocScriptCompiler.GetCachedScriptSource(n.Substring(n.LastIndexOf('.') + 1));
            if (cached != null)
                return cached;
            LibraryScript script = libraryScripts().FirstOrDefault(s => string.Equals(s.NamespacedName, n, StringComparison.OrdinalIgnoreCase))
                                   ?? (n.Contains('.') ? null : libraryScripts().FirstOrDefault(s => string.Equals(s.Name, n, StringComparison.OrdinalIgnoreCase)));
            return script?.Source;
        }

        /// <summary>
        /// The library script of the name whose source is the same as the given one (white space
        /// aside), so an embedded copy can refer to it instead; null when there is none.
        /// </summary>
        public static LibraryScript FindLibraryScriptWithSource(string name, string source)
        {
            string wanted = normalize(source);
            return libraryScripts().FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase) && normalize(s.Source) == wanted);
        }

        private static string normalize(string source)
        {
            return string.Join(" ", (source ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        // The scripts of the library files: the user's chart script files and the system ones.
        private static IEnumerable<LibraryScript> libraryScripts()
        {
            foreach (string file in libraryFiles())
            {
                FormulaSpace space;
                try
                {
                    space = FormulaSpace.Read(file);
                }
                catch (Exception exc)
                {
                    Log.Warning(exc, "Chart script file {File} could not be read", file);
                    continue;
                }
                if (space == null)
                    continue;
                foreach (FormulaProgram program in space.AllPrograms())
                    yield return new LibraryScript { Name = program.Name, NamespacedName = program.NamespacedName, SourceFile = file, Source = program.ToScriptText() };
            }
        }

        private static IEnumerable<string> libraryFiles()
        {
            foreach (string dir in new[] { PathResolver.UserChartScriptsDir, PluginManager.SystemChartScriptsDir })
                if (Directory.Exists(dir))
                    foreach (string file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                        yield return file;
        }

        #endregion

        #region System scripts and deleting

        /// <summary>
        /// The file names of the script files and libraries that ship with the program: the
        /// system chart script files and the system script libraries. Changes to them are lost
        /// when the program is updated.
        /// </summary>
        public static HashSet<string> AllProtectedSystemScriptFilenames
        {
            get
            {
                var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                if (Directory.Exists(PluginManager.SystemChartScriptsDir))
                    foreach (string file in Directory.GetFiles(PluginManager.SystemChartScriptsDir, "*.xml"))
                        names.Add(Path.GetFileName(file));
                if (Directory.Exists(PathResolver.ProgramScriptsDir))
                    foreach (string file in Directory.GetFiles(PathResolver.ProgramScriptsDir, "*.dll"))
                        names.Add(Path.GetFileName(file));
                return names;
            }
        }

        /// <summary>Whether the item is a script that ships with the program.</summary>
        public static bool IsSystemScript(DesignerCodeLibraryItem item)
        {
            if (item == null)
                return false;
            if (!string.IsNullOrEmpty(item.SourceFilename) && AllProtectedSystemScriptFilenames.Contains(Path.GetFileName(item.SourceFilename)))
                return true;
            return item.CreateType != null && (PluginManager.GetLibrary(item.CreateType)?.IsSystem ?? false);
        }

        /// <summary>
        /// Deletes the scripts from their script files: each file loses the scripts, is compiled
        /// again and written. Scripts of a file that no longer compiles are kept, as are scripts
        /// with no script file. Returns the items deleted.
        /// </summary>
        public static List<DesignerCodeLibraryItem> DeleteLibraryItems(IEnumerable<DesignerCodeLibraryItem> items)
        {
            var deleted = new List<DesignerCodeLibraryItem>();
            foreach (var file in items.Where(i => i.CreateType != null && !string.IsNullOrEmpty(i.SourceFilename)
                                                  && i.SourceFilename.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                      .GroupBy(i => i.SourceFilename, StringComparer.OrdinalIgnoreCase))
            {
                try
                {
                    FormulaSpace root = FormulaSpace.Read(file.Key);
                    if (root == null)
                        continue;
                    var removed = new List<DesignerCodeLibraryItem>();
                    foreach (DesignerCodeLibraryItem item in file)
                    {
                        FormulaProgram program = root.AllPrograms().FirstOrDefault(p => p.GetFullTypeName() == item.CreateType.FullName);
                        if (program == null)
                            continue;
                        program.Remove();
                        removed.Add(item);
                    }
                    if (removed.Count == 0)
                        continue;
                    string dll = PluginManager.GetCompiledFilename(file.Key);
                    Directory.CreateDirectory(Path.GetDirectoryName(dll));
                    var result = root.Compile(dll);
                    if (!result.Success)
                    {
                        Log.Error("Scripts not deleted from {File}: it no longer compiles", file.Key);
                        continue;
                    }
                    root.WriteWithLibrary(file.Key);
                    deleted.AddRange(removed);
                    Log.Information("{Count} scripts deleted from {File}", removed.Count, file.Key);
                }
                catch (Exception exc)
                {
                    Log.Error(exc, "Scripts could not be deleted from {File}", file.Key);
                }
            }
            if (deleted.Count > 0)
                NotifyLibraryUpdated();
            return deleted;
        }

        #endregion
    }
}

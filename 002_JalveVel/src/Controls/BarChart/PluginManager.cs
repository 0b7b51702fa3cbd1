using System.Reflection;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using Serilog;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// Loads the script libraries: the system script libraries the build places beside the
    /// program (PathResolver.ProgramScriptsDir) and the user's compiled script libraries
    /// (PathResolver.ChartScriptCompiledDir). A library compiled while the program runs is loaded
    /// again with LoadNow; its newest copy then stands for the file. The user's libraries are read
    /// into memory before loading, so the compiler can write the file again.
    /// </summary>
    public static class PluginManager
    {
        /// <summary>A loaded script library: the file, its newest loaded copy, and whether it ships with the program.</summary>
        public class ScriptLibrary
        {
            internal ScriptLibrary(string dllPath, Assembly assembly, bool isSystem)
            {
                DllPath = dllPath;
                Assembly = assembly;
                IsSystem = isSystem;
            }

            public string DllPath { get; }
            public Assembly Assembly { get; internal set; }
            public bool IsSystem { get; }
            public string FileName => Path.GetFileName(DllPath);
            internal DateTime LoadedWriteTime { get; set; }
            internal long LoadedLength { get; set; }
        }

        private static readonly object sync = new object();
        private static List<ScriptLibrary> libraries;

        /// <summary>The loaded script libraries, system libraries first; loads them on first use.</summary>
        public static List<ScriptLibrary> Libraries
        {
            get
            {
                lock (sync)
                {
                    if (libraries == null)
                        loadAll();
                    return libraries.ToList();
                }
            }
        }

        /// <summary>
        /// Loads (again) the script library compiled to the path, so its scripts can be used at
        /// once, and tells the script library's listeners. A file unchanged since it was last
        /// loaded is not loaded twice. Returns the loaded assembly.
        /// </summary>
        public static Assembly LoadNow(string dllPath)
        {
            string path = Path.GetFullPath(dllPath);
            Assembly assembly;
            lock (sync)
            {
                if (libraries == null)
                    loadAll();
                ScriptLibrary library = libraries.FirstOrDefault(l => samePath(l.DllPath, path));
                var info = new FileInfo(path);
                if (library != null && library.LoadedWriteTime == info.LastWriteTimeUtc && library.LoadedLength == info.Length)
                    return library.Assembly;
                assembly = Assembly.Load(File.ReadAllBytes(path));
                if (library == null)
                {
                    library = new ScriptLibrary(path, assembly, isSystemLibraryFile(path));
                    libraries.Add(library);
                }
                library.Assembly = assembly;
                library.LoadedWriteTime = info.LastWriteTimeUtc;
                library.LoadedLength = info.Length;
                Log.Information("Script library {File} loaded", path);
            }
            ChartScriptLibrary.NotifyLibraryUpdated();
            return assembly;
        }

        /// <summary>The loaded library the class comes from, or null.</summary>
        public static ScriptLibrary GetLibrary(Type type)
        {
            return Libraries.FirstOrDefault(l => l.Assembly == type.Assembly);
        }

        /// <summary>
        /// The script library file (XML) the formula was compiled from, or null when its library
        /// has none. A library compiled from "Name.xml" is "Name_xml.dll"; its source is looked for
        /// among the user's chart scripts, then among the system chart scripts.
        /// </summary>
        public static string GetSourceFilename(FormulaBase fb)
        {
            if (fb == null)
                return null;
            ScriptLibrary library = GetLibrary(fb.GetType());
            return library == null ? null : GetSourceFilename(library.DllPath);
        }

        /// <summary>The script library file (XML) a compiled library was made from, or null when there is none.</summary>
        public static string GetSourceFilename(string dllPath)
        {
            string name = Path.GetFileNameWithoutExtension(dllPath);
            if (!name.EndsWith("_xml", StringComparison.OrdinalIgnoreCase))
                return null;
            string xmlName = name.Substring(0, name.Length - 4) + ".xml";
            foreach (string dir in new[] { PathResolver.UserChartScriptsDir, SystemChartScriptsDir })
            {
                string candidate = Path.Combine(dir, xmlName);
                if (File.Exists(candidate))
                    return candidate;
            }
            return null;
        }

        /// <summary>The compiled library of a script library file: "Name.xml" compiles to "Name_xml.dll" in the compiled scripts folder.</summary>
        public static string GetCompiledFilename(string xmlPath)
        {
            return Path.Combine(PathResolver.ChartScriptCompiledDir, Path.GetFileName(xmlPath).Replace('.', '_') + ".dll");
        }

        /// <summary>The folder of the system chart script files (the compiled scripts folder is inside it).</summary>
        public static string SystemChartScriptsDir => Path.GetDirectoryName(PathResolver.ChartScriptCompiledDir);

        internal static bool IsInCompiledDir(string path)
        {
            return samePath(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFullPath(PathResolver.ChartScriptCompiledDir));
        }

        // The system libraries ship in the program's Scripts folder; the deployment also copies them
        // to the compiled scripts folder, where the same file name stands for the same library.
        private static bool isSystemLibraryFile(string path)
        {
            return File.Exists(Path.Combine(PathResolver.ProgramScriptsDir, Path.GetFileName(path)));
        }

        private static void loadAll()
        {
            libraries = new List<ScriptLibrary>();
            if (Directory.Exists(PathResolver.ProgramScriptsDir))
            {
                foreach (string dll in Directory.GetFiles(PathResolver.ProgramScriptsDir, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    try
                    {
                        libraries.Add(new ScriptLibrary(Path.GetFullPath(dll), Assembly.LoadFrom(dll), true));
                    }
                    catch (Exception exc)
                    {
                        Log.Error(exc, "System script library {File} could not be loaded", dll);
                    }
                }
            }
            if (Directory.Exists(PathResolver.ChartScriptCompiledDir))
            {
                foreach (string dll in Directory.GetFiles(PathResolver.ChartScriptCompiledDir, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    if (isSystemLibraryFile(dll))
                        continue;
                    try
                    {
                        var info = new FileInfo(dll);
                        libraries.Add(new ScriptLibrary(Path.GetFullPath(dll), Assembly.Load(File.ReadAllBytes(dll)), false)
                        {
                            LoadedWriteTime = info.LastWriteTimeUtc,
                            LoadedLength = info.Length
                        });
                    }
                    catch (Exception exc)
                    {
                        Log.Error(exc, "Compiled script library {File} could not be loaded", dll);
                    }
                }
            }
            Log.Information("{Count} script libraries loaded", libraries.Count);
        }

        private static bool samePath(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }
}

using System.Reflection;
using JalveVel.Controls.BarChart;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.ScriptCompilation;
using Serilog;

namespace JalveVel.Business
{
    /// <summary>
    /// Compiles single scripts outside the script files (pasted scripts, scripts kept in a
    /// workbook) for use at once, in the "My" namespace, so they are referred to as "My.Name"
    /// like the scripts of My Scripts. Keeps their sources for the session, and files scripts
    /// into My Scripts.
    /// </summary>
    public static class AdHocScriptCompiler
    {
        private const string MyNamespace = "My";

        private static readonly object sync = new object();
        private static readonly Dictionary<string, string> sources = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Compiles the script on its own, in memory.</summary>
        public static CompilationResult Compile(FormulaProgram program)
        {
            var root = new FormulaSpace("FML");
            var my = new FormulaSpace(MyNamespace);
            root.AddFormulaSpace(my);
            my.AddFormulaProgram(new FormulaProgram(program));
            return ScriptCompiler.Compile(root, null);
        }

        /// <summary>
        /// Loads a successful compile and makes its scripts win over any other script of the same
        /// name (an older compile, or My Scripts). Returns the loaded assembly, or null when the
        /// compile failed.
        /// </summary>
        public static Assembly RegisterAsHiPri(CompilationResult result)
        {
            if (result?.AssemblyImage == null)
                return null;
            Assembly assembly = Assembly.Load(result.AssemblyImage);
            ChartScriptLibrary.RegisterHiPri(assembly);
            return assembly;
        }

        /// <summary>Keeps the source of a script compiled ad hoc for the session (to embed or edit it).</summary>
        public static void CacheScriptSource(string name, string source)
        {
            if (string.IsNullOrEmpty(name))
                return;
            lock (sync)
                sources[name.Trim()] = source;
        }

        /// <summary>The kept source of the script of the name, or null.</summary>
        public static string GetCachedScriptSource(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            lock (sync)
                return sources.TryGetValue(name.Trim(), out string source) ? source : null;
        }

        /// <summary>Whether My Scripts has a script of the name.</summary>
        public static bool ExistsInMyScripts(string name)
        {
            try
            {
                FormulaSpace root = FormulaSpace.Read(PathResolver.MyScriptsXml);
                return root != null && root.AllPrograms().Any(p => string.Equals(p.Name, name?.Trim(), StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception exc)
            {
                Log.Warning(exc, "My Scripts could not be read");
                return false;
            }
        }

        /// <summary>
        /// Files the script into My Scripts (replacing a script of the same name), compiles My
        /// Scripts and writes it. Returns null when done, otherwise what went wrong; My Scripts is
        /// left as it was when it no longer compiles.
        /// </summary>
        public static string SaveToMyScripts(FormulaProgram program)
        {
            try
            {
                string file = PathResolver.MyScriptsXml;
                FormulaSpace root = FormulaSpace.Read(file);
                if (root == null)
                {
                    root = new FormulaSpace("FML");
                    root.AddFormulaSpace(new FormulaSpace(MyNamespace));
                }
                FormulaSpace my = root.FindDeepestNonGroupFormulaSpace();
                var copy = new FormulaProgram(program);
                FormulaProgram existing = my.ProgramsOfNamespace().FirstOrDefault(p => string.Equals(p.Name, program.Name, StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                {
                    FormulaSpace parent = existing.Parent;
                    int index = parent.Programs.IndexOf(existing);
                    existing.Remove();
                    parent.Programs.Insert(index, copy);
                }
                else
                {
                    my.AddFormulaProgram(copy);
                }

                string dll = PluginManager.GetCompiledFilename(file);
                Directory.CreateDirectory(Path.GetDirectoryName(dll));
                CompilationResult result = root.Compile(dll);
                if (!result.Success)
                {
                    IEnumerable<string> errors = result.SecurityViolations.Concat(result.EmitResult.Diagnostics
                        .Where(d => d.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error).Select(d => d.GetMessage()));
                    return "My Scripts could not be compiled with '" + program.Name + "':" + Environment.NewLine + string.Join(Environment.NewLine, errors.Take(10));
                }
                root.WriteWithLibrary(file);
                Log.Information("Script {Name} saved to My Scripts", program.Name);
                return null;
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Script {Name} could not be saved to My Scripts", program?.Name);
                return "The script could not be saved to My Scripts: " + exc.Message;
            }
        }
    }
}

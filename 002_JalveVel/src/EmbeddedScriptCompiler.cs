using System.Text.RegularExpressions;
using JalveVel.Business;
using JalveVel.Controls.BarChart;
using JalveVel.Reports;
using JalveVel.ScriptCompilation;
using Serilog;
using SpreadsheetGear;

namespace JalveVel
{
    /// <summary>
    /// Chart scripts carried by a workbook (its Scripts worksheet). They are compiled into the
    /// "Template" namespace and referred to as "Template.Name(args)[Output]"; these helpers
    /// compile them, and move references between the embedded scripts and the library (My
    /// Scripts).
    /// </summary>
    public static class EmbeddedScriptCompiler
    {
        public const string EmbeddedNamespace = "Template";

        private static readonly Regex embeddedReference = new Regex(@"\b" + EmbeddedNamespace + @"\.([A-Za-z_]\w*)", RegexOptions.IgnoreCase);

        // The workbook scripts compiled so far, by their text, so a workbook opened again is not compiled again.
        private static readonly Dictionary<string, bool> compiled = new Dictionary<string, bool>();

        /// <summary>
        /// Compiles the scripts of the workbook's Scripts worksheet and makes them the ones
        /// "Template.Name" finds; their sources are kept for the session. Compile errors are
        /// logged, and shown unless quiet (a task running in the background). False when they did
        /// not compile.
        /// </summary>
        public static bool CompileAndRegisterFromWorkbook(IWorkbook workbook, bool quiet = false)
        {
            IWorksheet sheet = TSScriptsWorksheetWrapper.TryGetScriptsWorksheet(workbook);
            if (sheet == null)
                return true;
            List<(string Name, string Source)> scripts = new TSScriptsWorksheetWrapper(sheet).GetScripts();
            if (scripts.Count == 0)
                return true;
            string key = string.Join("\u0001", scripts.Select(s => s.Name + "\u0002" + s.Source));
            lock (compiled)
                if (compiled.TryGetValue(key, out bool done))
                    return done;

            var root = new FormulaSpace("FML");
            var template = new FormulaSpace(EmbeddedNamespace);
            root.AddFormulaSpace(template);
            foreach (var (name, source) in scripts)
            {
                template.AddFormulaProgram(ScriptTextParser.Parse(name, source));
                AdHocScriptCompiler.CacheScriptSource(name, source);
            }
            CompilationResult result = ScriptCompiler.Compile(root, null);
            if (result.Success)
            {
                AdHocScriptCompiler.RegisterAsHiPri(result);
            }
            else
            {
                string errors = string.Join(Environment.NewLine, result.SecurityViolations.Concat(result.EmitResult.Diagnostics
                    .Where(d => d.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error)
                    .Select(d => (root.GetProgramByLineNum(d.Location.GetLineSpan().StartLinePosition.Line)?.Name ?? "") + ": " + d.GetMessage())).Take(10));
                Log.Error("The scripts of the workbook could not be compiled: {Errors}", errors);
                if (!quiet)
                    MessageBox.Show("The scripts of this workbook could not be compiled:" + Environment.NewLine + errors,
                        "Workbook Scripts", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            lock (compiled)
                compiled[key] = result.Success;
            return result.Success;
        }

        /// <summary>
        /// Splits a script reference ("Template.RSI2(14)[Out]") into the namespace it names
        /// ("Template", "" for none), the script name ("RSI2") and what follows the name
        /// ("(14)[Out]"). False when the text names no script.
        /// </summary>
        public static bool TrySplitReference(string reference, out string owner, out string name, out string memberArg)
        {
            owner = name = memberArg = "";
            string text = (reference ?? "").Trim();
            int end = text.IndexOfAny(new[] { '(', '[', '#', '!' });
            string qualified = (end < 0 ? text : text.Substring(0, end)).Trim();
            memberArg = end < 0 ? "" : text.Substring(end);
            int dot = qualified.LastIndexOf('.');
            owner = dot < 0 ? "" : qualified.Substring(0, dot);
            name = qualified.Substring(dot + 1);
            return Regex.IsMatch(name, @"^[A-Za-z_]\w*$");
        }

        /// <summary>The script a reference names, with its namespace and without arguments ("Template.RSI2"); "" when it names none.</summary>
        public static string ReferenceHead(string reference)
        {
            if (!TrySplitReference(reference, out string owner, out string name, out _))
                return "";
            return owner.Length == 0 ? name : owner + "." + name;
        }

        /// <summary>The reference made to point at the embedded copy when its script is one of those embedded (by ReferenceHead).</summary>
        public static string RewriteReferenceToEmbedded(string reference, IEnumerable<string> embeddedHeads)
        {
            if (string.IsNullOrEmpty(reference) || !TrySplitReference(reference, out _, out string name, out string memberArg))
                return reference;
            string head = ReferenceHead(reference);
            return embeddedHeads.Any(h => string.Equals(h, head, StringComparison.OrdinalIgnoreCase))
                ? EmbeddedNamespace + "." + name + memberArg
                : reference;
        }

        /// <summary>
        /// A reference written before embedded scripts had their namespace (the bare name of an
        /// embedded script) made to point at the embedded script; other references stay.
        /// </summary>
        public static string RewriteLegacyReferences(string reference, IEnumerable<string> embeddedNames)
        {
            if (string.IsNullOrEmpty(reference) || !TrySplitReference(reference, out string owner, out string name, out string memberArg) || owner.Length > 0)
                return reference;
            return embeddedNames.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase))
                ? EmbeddedNamespace + "." + name + memberArg
                : reference;
        }

        /// <summary>The text with its references to the named embedded scripts made to point at My Scripts ("Template.X" to "My.X").</summary>
        public static string RewriteToLibraryReferences(string text, IEnumerable<string> names)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var set = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
            return embeddedReference.Replace(text, m => set.Contains(m.Groups[1].Value) ? "My." + m.Groups[1].Value : m.Value);
        }

        /// <summary>The names of the embedded scripts the text refers to, each once.</summary>
        public static List<string> FindEmbeddedReferences(string text)
        {
            if (string.IsNullOrEmpty(text))
                return new List<string>();
            return embeddedReference.Matches(text).Cast<Match>().Select(m => m.Groups[1].Value)
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>Files the embedded scripts of the names (their kept sources) in My Scripts; the error of each, null when it was filed.</summary>
        public static List<(string Name, string Error)> FileIntoMyScripts(IEnumerable<string> names)
        {
            var outcome = new List<(string, string)>();
            foreach (string name in names)
            {
                string source = AdHocScriptCompiler.GetCachedScriptSource(name);
                outcome.Add((name, source == null
                    ? "the script's source is not available"
                    : AdHocScriptCompiler.SaveToMyScripts(ScriptTextParser.Parse(name, source))));
            }
            return outcome;
        }
    }
}

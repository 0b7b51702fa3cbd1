using System.ComponentModel;
using System.Text.RegularExpressions;
using JalveVel.Edge.Scripting;
using JalveVel.ScriptCompilation;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// One script of a script library (a FormulaSpace file): its name, the descriptive name and
    /// description shown in the library, its parameters and its code, which computes the
    /// script's outputs from the bars in the formula language ("MA1 : MA(C, N), COLORRED;", see
    /// FmlTranslator). Compiling the library makes each script a FormulaBase class named Name in
    /// the namespace of its FormulaSpace.
    /// </summary>
    public class FormulaProgram : IDataErrorInfo
    {
        private static readonly Regex validName = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        private FormulaParamCollection parameters;

        // The parameter names in the order they had when the file was read.
        private List<string> originalParameterOrder;

        public FormulaProgram()
        {
            Params = new FormulaParamCollection();
        }

        /// <summary>A deep copy (parameters included) that belongs to no space yet.</summary>
        public FormulaProgram(FormulaProgram other)
            : this()
        {
            Name = other.Name;
            FullName = other.FullName;
            Description = other.Description;
            Code = other.Code;
            Hidden = other.Hidden;
            foreach (FormulaParam p in other.Params)
                AddParam(new FormulaParam(p));
            originalParameterOrder = other.originalParameterOrder?.ToList();
        }

        /// <summary>The class name of the script, as other scripts and templates refer to it.</summary>
        public string Name { get; set; }

        /// <summary>The descriptive name shown in the library (the script's LongName).</summary>
        public string FullName { get; set; }

        public string Description { get; set; }

        /// <summary>The script's code in the formula language (C# where it needs to be).</summary>
        public string Code { get; set; }

        /// <summary>Whether the chart hides the script's outputs (a script used for its values only).</summary>
        public bool Hidden { get; set; }

        /// <summary>The namespace or group the script is in.</summary>
        public FormulaSpace Parent { get; internal set; }

        public FormulaParamCollection Params
        {
            get { return parameters; }
            set
            {
                parameters = value ?? new FormulaParamCollection();
                foreach (FormulaParam p in parameters)
                    p.Owner = parameters;
            }
        }

        public void AddParam(FormulaParam param)
        {
            Params.Add(param);
        }

        /// <summary>Takes the script out of its space.</summary>
        public void Remove()
        {
            Parent?.Programs.Remove(this);
            Parent = null;
        }

        /// <summary>
        /// The name templates and other scripts use: the script's namespace path without the
        /// outer "FML" and without groups, then the name ("My.RSI2", or "RSI2" in the FML
        /// namespace itself).
        /// </summary>
        public string NamespacedName
        {
            get
            {
                string ns = Parent?.NamespaceName ?? "";
                if (string.Equals(ns, "FML", StringComparison.Ordinal))
                    ns = "";
                else if (ns.StartsWith("FML.", StringComparison.Ordinal))
                    ns = ns.Substring(4);
                return ns.Length == 0 ? Name : ns + "." + Name;
            }
        }

        /// <summary>The full name of the compiled class ("FML.My.RSI2").</summary>
        public string GetFullTypeName()
        {
            string ns = Parent?.NamespaceName ?? "";
            return ns.Length == 0 ? Name : ns + "." + Name;
        }

        /// <summary>The script as text for pasting and embedding: its names and parameters as "// Key: value" lines, then its code.</summary>
        public string ToScriptText()
        {
            return ScriptCodeGenerator.GenerateScriptText(this);
        }

        /// <summary>Remembers the current parameter order as the order the file was read with.</summary>
        internal void RememberParameterOrder()
        {
            originalParameterOrder = Params.Select(p => p.Name).ToList();
        }

        /// <summary>
        /// The parameters kept since the file was read whose position among them has changed,
        /// one line each ("N: was 1st, now 2nd"). Templates pass parameters by position, so such a
        /// change gives them the wrong values. Empty when nothing moved.
        /// </summary>
        public List<string> DetectParameterOrderChanges()
        {
            var changes = new List<string>();
            if (originalParameterOrder == null)
                return changes;
            List<string> before = originalParameterOrder.Where(n => Params.Any(p => sameName(p.Name, n))).ToList();
            List<string> now = Params.Select(p => p.Name).Where(n => before.Any(b => sameName(b, n))).ToList();
            for (int i = 0; i < now.Count; i++)
            {
                int was = before.FindIndex(b => sameName(b, now[i]));
                if (was != i)
                    changes.Add($"{now[i]}: was parameter {was + 1}, now parameter {i + 1}");
            }
            return changes;
        }

        /// <summary>
        /// Puts the parameters kept since the file was read back in their order of then; parameters
        /// added since follow them in their current order.
        /// </summary>
        public void RestoreOriginalParameterOrder()
        {
            if (originalParameterOrder == null)
                return;
            var ordered = new FormulaParamCollection();
            foreach (string name in originalParameterOrder)
            {
                FormulaParam p = Params.FirstOrDefault(x => sameName(x.Name, name));
                if (p != null && !ordered.Contains(p))
                    ordered.Add(p);
            }
            foreach (FormulaParam p in Params.ToList())
                if (!ordered.Contains(p))
                    ordered.Add(p);
            Params = ordered;
        }

        private static bool sameName(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        // The lines of the generated source that hold this script's class, set by the last compile.
        internal int FirstLine { get; set; } = -1;
        internal int LastLine { get; set; } = -1;

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName != nameof(Name))
                    return "";
                if (!validName.IsMatch(Name ?? ""))
                    return "The script name must start with a letter and contain only letters, digits and underscores.";
                if (Parent != null && Parent.NamespaceSpace.ProgramsOfNamespace().Count(p => sameName(p.Name, Name)) > 1)
                    return "Another script in this namespace has the same name.";
                return "";
            }
        }

        string IDataErrorInfo.Error => "";

        public override string ToString() => Name;
    }
}

using System.Globalization;
using System.Text;
using JalveVel.Controls.BarChart;
using JalveVel.Edge.Scripting;

namespace JalveVel.ScriptCompilation
{
    /// <summary>
    /// Writes the C# of chart scripts: each FormulaProgram becomes a FormulaBase class with a
    /// public field per parameter, a constructor registering the parameters with AddParam, its
    /// LongName and Description, and a Run whose body is the script's code (see FmlTranslator).
    /// A script in a group carries the group's name as its UserCategory.
    /// </summary>
    internal static class ScriptCodeGenerator
    {
        internal static readonly string[] Usings =
        {
            "System", "System.Collections.Generic", "System.Linq", "System.Text",
            "JalveVel.Edge", "JalveVel.Edge.Scripting", "JalveVel.Edge.Scripting.DataProvider"
        };

        private const string Indent = "    ";

        /// <summary>
        /// The source of every script below the space, a namespace block per script namespace.
        /// Each script remembers the lines of its class (FirstLine, LastLine) so compiler errors
        /// can be laid at its door.
        /// </summary>
        public static string GenerateLibrarySource(FormulaSpace space)
        {
            var lines = new List<string>();
            foreach (string u in Usings)
                lines.Add("using " + u + ";");
            foreach (var ns in space.AllPrograms().GroupBy(p => p.Parent.NamespaceName))
            {
                lines.Add("");
                lines.Add("namespace " + ns.Key);
                lines.Add("{");
                foreach (FormulaProgram program in ns)
                {
                    program.FirstLine = lines.Count;
                    writeClass(lines, program, Indent);
                    program.LastLine = lines.Count - 1;
                    lines.Add("");
                }
                lines.Add("}");
            }
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        /// <summary>
        /// One script as text, as it is pasted and embedded: its descriptive name, description
        /// and parameters as "// Key: value" lines, then its code (see ScriptTextParser.Parse).
        /// </summary>
        public static string GenerateScriptText(FormulaProgram program)
        {
            var lines = new List<string>();
            if (!string.IsNullOrEmpty(program.FullName))
                lines.Add("// LongName: " + oneLine(program.FullName));
            if (!string.IsNullOrEmpty(program.Description))
                lines.Add("// Description: " + oneLine(program.Description));
            foreach (FormulaParam p in program.Params)
                lines.Add("// Param: " + string.Join(", ", new[] { p.Name, p.DefaultValue, p.MinValue, p.MaxValue, p.ParamType.ToString(), oneLine(p.Description) }
                    .Select(v => (v ?? "").Replace(",", ";"))));
            if (program.Hidden)
                lines.Add("// Hidden: true");
            lines.Add((program.Code ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        private static string oneLine(string s) => (s ?? "").Replace("\r", " ").Replace("\n", " ");

        private static void writeClass(List<string> lines, FormulaProgram program, string indent)
        {
            string i1 = indent + Indent, i2 = i1 + Indent, i3 = i2 + Indent;
            string group = groupOf(program);
            if (!string.IsNullOrEmpty(group))
                lines.Add(indent + "[UserCategory(" + quote(group) + ")]");
            lines.Add(indent + "public class " + program.Name + " : FormulaBase");
            lines.Add(indent + "{");
            foreach (FormulaParam p in program.Params)
                lines.Add(i1 + "public " + (isNumericField(p) ? "double " : "string ") + p.Name + ";");
            if (program.Params.Count > 0)
                lines.Add("");
            lines.Add(i1 + "public " + program.Name + "()");
            lines.Add(i1 + "{");
            foreach (FormulaParam p in program.Params)
                lines.Add(i2 + "AddParam(" + quote(p.Name) + ", " + quote(p.DefaultValue) + ", " + quote(p.MinValue) + ", " + quote(p.MaxValue) + ", "
                          + quote(p.Description) + ", FormulaParamType." + p.ParamType + ");");
            if (program.Hidden)
                lines.Add(i2 + "Hidden = true;");
            lines.Add(i1 + "}");
            lines.Add("");
            lines.Add(i1 + "public override string LongName => " + quote(program.FullName) + ";");
            lines.Add("");
            lines.Add(i1 + "public override string Description => " + quote(program.Description) + ";");
            lines.Add("");
            lines.Add(i1 + "public override FormulaPackage Run(IDataProvider DP)");
            lines.Add(i1 + "{");
            lines.Add(i2 + "DataProvider = DP;");
            foreach (string line in FmlTranslator.Translate(program.Code).Replace("\r\n", "\n").Split('\n'))
                lines.Add(line.Length == 0 ? "" : i2 + line);
            lines.Add(i1 + "}");
            lines.Add(indent + "}");
        }

        // The innermost group the script is in, or null when it sits in its namespace itself.
        private static string groupOf(FormulaProgram program)
        {
            return program.Parent != null && program.Parent.GroupOnly ? program.Parent.Name : null;
        }

        // A parameter whose default is a number (or empty) is a number field; any other is text.
        private static bool isNumericField(FormulaParam p)
        {
            return string.IsNullOrWhiteSpace(p.DefaultValue)
                   || double.TryParse(p.DefaultValue, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        private static string quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in s ?? "")
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\t': sb.Append("\\t"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.Append('"').ToString();
        }
    }
}

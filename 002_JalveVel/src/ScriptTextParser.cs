using System.Text.RegularExpressions;
using JalveVel.Controls.BarChart;
using JalveVel.Edge.Scripting;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace JalveVel
{
    /// <summary>
    /// Reads script text pasted by the user or kept in a workbook into a FormulaProgram. The
    /// text is the script's code (see FmlTranslator), headed by "// Key: value" lines for its
    /// descriptive name, description and parameters as FormulaProgram.ToScriptText writes it;
    /// or a whole C# script class (parameters registered with AddParam in the constructor,
    /// LongName, Description and Run).
    /// </summary>
    public static class ScriptTextParser
    {
        private static readonly Regex validName = new Regex("^[A-Za-z][A-Za-z0-9_]*$");
        private static readonly Regex directiveLine = new Regex(@"^\s*//\s*(Name|LongName|Description|Param|Hidden)\s*:(.*)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The script of the text, named name. With isHideDisplayScript the chart hides the
        /// script's outputs.
        /// </summary>
        public static FormulaProgram Parse(string name, string code, bool isHideDisplayScript = false)
        {
            var program = new FormulaProgram { Name = name, Hidden = isHideDisplayScript, FullName = "", Description = "" };
            string text = code ?? "";
            CompilationUnitSyntax unit = CSharpSyntaxTree.ParseText(text).GetCompilationUnitRoot();
            ClassDeclarationSyntax cls = scriptClass(unit);
            if (cls == null)
            {
                program.Code = dedent(readDirectives(text, program));
                return program;
            }

            foreach (ConstructorDeclarationSyntax ctor in cls.Members.OfType<ConstructorDeclarationSyntax>())
            {
                foreach (InvocationExpressionSyntax call in ctor.DescendantNodes().OfType<InvocationExpressionSyntax>())
                {
                    if (calledName(call) == "AddParam")
                    {
                        FormulaParam param = paramOf(call.ArgumentList.Arguments.Select(a => a.Expression).ToList());
                        if (param != null)
                            program.AddParam(param);
                    }
                }
                if (ctor.DescendantNodes().OfType<AssignmentExpressionSyntax>().Any(a => a.Left.ToString().EndsWith("Hidden") && a.Right.ToString() == "true"))
                    program.Hidden = true;
            }

            foreach (PropertyDeclarationSyntax property in cls.Members.OfType<PropertyDeclarationSyntax>())
            {
                string value = literalOf(property.ExpressionBody?.Expression
                                         ?? property.AccessorList?.Accessors.FirstOrDefault(a => a.Keyword.IsKind(SyntaxKind.GetKeyword))?
                                             .DescendantNodes().OfType<ReturnStatementSyntax>().FirstOrDefault()?.Expression);
                if (property.Identifier.Text == "LongName")
                    program.FullName = value ?? "";
                else if (property.Identifier.Text == "Description")
                    program.Description = value ?? "";
            }

            MethodDeclarationSyntax run = cls.Members.OfType<MethodDeclarationSyntax>().FirstOrDefault(m => m.Identifier.Text == "Run");
            if (run?.Body != null)
            {
                List<StatementSyntax> statements = run.Body.Statements.ToList();
                // The generated Run starts by handing the bars to the script; that line is not code.
                if (statements.Count > 0 && statements[0] is ExpressionStatementSyntax first
                    && first.Expression is AssignmentExpressionSyntax assign && assign.Left.ToString().EndsWith("DataProvider"))
                    statements.RemoveAt(0);
                if (statements.Count > 0)
                {
                    int start = statements[0].GetLeadingTrivia().FullSpan.Start;
                    int end = statements[statements.Count - 1].Span.End;
                    program.Code = dedent(text.Substring(start, end - start));
                }
                else
                {
                    program.Code = "";
                }
            }
            else if (run?.ExpressionBody != null)
            {
                program.Code = "return " + run.ExpressionBody.Expression + ";";
            }
            return program;
        }

        /// <summary>
        /// A name for the pasted script: the name of its class, else "PastedScript". The name starts
        /// with a letter and holds letters, digits and underscores only.
        /// </summary>
        public static string SuggestName(string code)
        {
            try
            {
                ClassDeclarationSyntax cls = scriptClass(CSharpSyntaxTree.ParseText(code ?? "").GetCompilationUnitRoot());
                string name = cls?.Identifier.Text ?? directive(code, "Name");
                if (!string.IsNullOrEmpty(name) && validName.IsMatch(name))
                    return name;
            }
            catch (Exception)
            {
                // Text that is no C# at all gets the default name.
            }
            return "PastedScript";
        }

        /// <summary>
        /// Whether the script outputs entry events (an output named or tagged LongEntryEvent) and
        /// exit events (LongExitEvent), as the scan takes them (ChartScriptSelector). An output's
        /// name and tags are strings in the script's C# (the formula language's "NAME : expr, TAG"
        /// becomes them); a value, a comment or a reference of that name is none.
        /// </summary>
        public static (bool HasEntryEvents, bool HasExitEvents) DetectEventTypes(string code)
        {
            string text = code ?? "";
            CompilationUnitSyntax unit = CSharpSyntaxTree.ParseText(text).GetCompilationUnitRoot();
            if (scriptClass(unit) == null)
                unit = CSharpSyntaxTree.ParseText(ScriptCompilation.FmlTranslator.Translate(text), new CSharpParseOptions(kind: SourceCodeKind.Script)).GetCompilationUnitRoot();
            List<string> tags = unit.DescendantTokens().Where(t => t.IsKind(SyntaxKind.StringLiteralToken)).SelectMany(t => t.ValueText.Split(',')).Select(t => t.Trim()).ToList();
            bool has(string tag) => tags.Contains(tag, StringComparer.OrdinalIgnoreCase);
            return (has(Edge.Selectors.ChartScriptSelector.LongEntryEventAttr), has(Edge.Selectors.ChartScriptSelector.LongExitEventAttr));
        }

        // Takes the "// Key: value" lines at the top of the text into the program (LongName,
        // Description, Param: name, default, min, max, kind, description; Hidden) and returns the
        // rest, the code.
        private static string readDirectives(string text, FormulaProgram program)
        {
            List<string> lines = text.Replace("\r\n", "\n").Split('\n').ToList();
            int i = 0;
            for (; i < lines.Count; i++)
            {
                if (lines[i].Trim().Length == 0)
                    continue;
                Match m = directiveLine.Match(lines[i]);
                if (!m.Success)
                    break;
                string value = m.Groups[2].Value.Trim();
                switch (m.Groups[1].Value.ToLowerInvariant())
                {
                    case "longname": program.FullName = value; break;
                    case "description": program.Description = value; break;
                    case "hidden": program.Hidden = program.Hidden || value.Equals("true", StringComparison.OrdinalIgnoreCase); break;
                    case "param":
                        string[] v = value.Split(',').Select(x => x.Trim()).Concat(Enumerable.Repeat("", 6)).ToArray();
                        Enum.TryParse(v[4], true, out FormulaParamType kind);
                        program.AddParam(new FormulaParam(v[0], v[1], v[2], v[3], v[5], kind));
                        break;
                }
            }
            return string.Join("\n", lines.Skip(i));
        }

        private static string directive(string text, string key)
        {
            foreach (string line in (text ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                Match m = directiveLine.Match(line);
                if (m.Success && m.Groups[1].Value.Equals(key, StringComparison.OrdinalIgnoreCase))
                    return m.Groups[2].Value.Trim();
            }
            return null;
        }

        // The script class of the text: the first class deriving from FormulaBase, else the first class.
        private static ClassDeclarationSyntax scriptClass(CompilationUnitSyntax unit)
        {
            List<ClassDeclarationSyntax> classes = unit.DescendantNodes().OfType<ClassDeclarationSyntax>().ToList();
            return classes.FirstOrDefault(c => c.BaseList != null && c.BaseList.Types.Any(t => t.Type.ToString().EndsWith("FormulaBase")))
                   ?? classes.FirstOrDefault();
        }

        private static string calledName(InvocationExpressionSyntax call)
        {
            switch (call.Expression)
            {
                case IdentifierNameSyntax id: return id.Identifier.Text;
                case MemberAccessExpressionSyntax member: return member.Name.Identifier.Text;
                default: return null;
            }
        }

        // The parameter an AddParam call registers, for each of the engine's AddParam forms.
        private static FormulaParam paramOf(List<ExpressionSyntax> args)
        {
            if (args.Count < 2)
                return null;
            string text(int i) => i < args.Count ? literalOf(args[i]) ?? args[i].ToString() : "";
            bool isType(int i) => i < args.Count && (args[i].ToString().Contains("FormulaParamType.") || args[i] is LiteralExpressionSyntax l && l.IsKind(SyntaxKind.NumericLiteralExpression));
            FormulaParamType type(int i)
            {
                string t = args[i].ToString();
                if (int.TryParse(t, out int n))
                    return (FormulaParamType)n;
                Enum.TryParse(t.Substring(t.LastIndexOf('.') + 1), out FormulaParamType kind);
                return kind;
            }

            if (args.Count == 6 && isType(1))
                return new FormulaParam(text(0), text(2), text(3), text(4), text(5), type(1));
            if (args.Count == 6)
                return new FormulaParam(text(0), text(1), text(2), text(3), text(4), isType(5) ? type(5) : default);
            if (args.Count == 3 && isType(2))
                return new FormulaParam(text(0), text(1), "", "", "", type(2));
            return new FormulaParam(text(0), text(1), text(2), text(3), text(4), default);
        }

        // The value of a string or number literal (or a sum of string literals); null for anything else.
        private static string literalOf(ExpressionSyntax expression)
        {
            switch (expression)
            {
                case LiteralExpressionSyntax literal when literal.IsKind(SyntaxKind.StringLiteralExpression) || literal.IsKind(SyntaxKind.NumericLiteralExpression):
                    return literal.Token.ValueText;
                case BinaryExpressionSyntax sum when sum.IsKind(SyntaxKind.AddExpression):
                    string left = literalOf(sum.Left), right = literalOf(sum.Right);
                    return left != null && right != null ? left + right : null;
                case ParenthesizedExpressionSyntax parens:
                    return literalOf(parens.Expression);
                default:
                    return null;
            }
        }

        // The lines with their common leading white space removed, blank lines at the ends dropped.
        private static string dedent(string code)
        {
            List<string> lines = code.Replace("\r\n", "\n").Split('\n').ToList();
            while (lines.Count > 0 && lines[0].Trim().Length == 0)
                lines.RemoveAt(0);
            while (lines.Count > 0 && lines[lines.Count - 1].Trim().Length == 0)
                lines.RemoveAt(lines.Count - 1);
            int indent = lines.Where(l => l.Trim().Length > 0).Select(l => l.Length - l.TrimStart().Length).DefaultIfEmpty(0).Min();
            return string.Join(Environment.NewLine, lines.Select(l => l.Length >= indent ? l.Substring(indent) : l.TrimStart()));
        }
    }
}

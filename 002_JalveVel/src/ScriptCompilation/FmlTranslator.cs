using System.Text;
using System.Text.RegularExpressions;

namespace JalveVel.ScriptCompilation
{
    /// <summary>
    /// Turns a script's code into the C# body of its Run. The code is written in the formula
    /// language, C# where it needs to be:
    ///   X := expr;                a series to compute with (not drawn)
    ///   NAME : expr, ATTR, ...;   an output named NAME, drawn as the attributes say
    /// Strings are written in single quotes ('My.RSI2'), AND and OR combine conditions and
    /// &lt;&gt; is "not equal". Any other statement is C# and is kept as it is. Without a return
    /// of its own, the code returns its outputs in the order they were written. The lines of the
    /// code keep their numbers in the C#, so compiler errors point at the right line.
    /// </summary>
    internal static class FmlTranslator
    {
        private static readonly Regex local = new Regex(@"^([A-Za-z_]\w*)\s*:=\s*(.*)$", RegexOptions.Singleline);
        private static readonly Regex output = new Regex(@"^([A-Za-z_]\w*)\s*:(?![=:])\s*(.*)$", RegexOptions.Singleline);
        private static readonly Regex returnStatement = new Regex(@"^return\b");
        private static readonly HashSet<string> keywords = new HashSet<string> { "case", "default" };

        public static string Translate(string code)
        {
            var result = new StringBuilder();
            var declared = new HashSet<string>(StringComparer.Ordinal);
            var outputs = new List<string>();
            bool returns = false;
            foreach (var (text, isStatement) in split(code ?? ""))
            {
                if (!isStatement)
                {
                    result.Append(convertQuotes(text, false));
                    continue;
                }
                // Leading white space and comments stay where they are; the statement is matched without them.
                int start = statementStart(text);
                string lead = text.Substring(0, start), body = text.Substring(start);
                result.Append(lead);
                Match m;
                if ((m = local.Match(body)).Success)
                {
                    string name = "@" + m.Groups[1].Value;
                    result.Append((declared.Add(name) ? "FormulaData " : "") + name + " = " + expression(m.Groups[2].Value) + ";");
                }
                else if ((m = output.Match(body)).Success && !keywords.Contains(m.Groups[1].Value))
                {
                    // "@" lets a name that is a C# keyword ("out") be a variable.
                    string name = "@" + m.Groups[1].Value;
                    List<string> parts = splitTopLevel(m.Groups[2].Value, ',');
                    result.Append((declared.Add(name) ? "FormulaData " : "") + name + " = new FormulaData((FormulaData)(" + expression(parts[0]) + ")); "
                                  + name + ".Name = \"" + m.Groups[1].Value + "\";");
                    if (parts.Count > 1)
                        result.Append(" " + name + ".SetAttrs(\"" + string.Join(",", parts.Skip(1).Select(a => a.Trim().Trim('\'', '"'))) + "\");");
                    if (!outputs.Contains(name))
                        outputs.Add(name);
                }
                else
                {
                    if (returnStatement.IsMatch(body))
                        returns = true;
                    result.Append(convertQuotes(body, false) + ";");
                }
            }
            if (!returns)
                result.Append(Environment.NewLine + "return new FormulaPackage(new FormulaData[] { " + string.Join(", ", outputs) + " }, \"\");");
            return result.ToString();
        }

        private static string expression(string text)
        {
            string converted = convertQuotes(text.Trim(), true);
            // Word operators and <> outside strings.
            var sb = new StringBuilder();
            foreach (var (piece, isString) in strings(converted))
            {
                if (isString)
                {
                    sb.Append(piece);
                    continue;
                }
                string p = Regex.Replace(piece, @"\bAND\b", "&", RegexOptions.IgnoreCase);
                p = Regex.Replace(p, @"\bOR\b", "|", RegexOptions.IgnoreCase);
                sb.Append(p.Replace("<>", "!="));
            }
            return sb.ToString();
        }

        // Single-quoted strings become C# strings; in C# code a one-character 'x' stays a char.
        private static string convertQuotes(string text, bool all)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '"')
                {
                    int end = endOfString(text, i, '"');
                    sb.Append(text, i, end - i);
                    i = end;
                }
                else if (c == '\'' )
                {
                    int end = endOfString(text, i, '\'');
                    string inner = text.Substring(i + 1, Math.Max(0, end - i - 2));
                    bool isChar = !all && (inner.Length == 1 || (inner.Length == 2 && inner[0] == '\\'));
                    sb.Append(isChar ? text.Substring(i, end - i) : "\"" + inner.Replace("\"", "\\\"") + "\"");
                    i = end;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    int end = text.IndexOf('\n', i);
                    end = end < 0 ? text.Length : end;
                    sb.Append(text, i, end - i);
                    i = end;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }

        // The text in pieces, each either a double-quoted string or what lies between strings.
        private static IEnumerable<(string Piece, bool IsString)> strings(string text)
        {
            int i = 0, from = 0;
            while (i < text.Length)
            {
                if (text[i] == '"')
                {
                    if (i > from)
                        yield return (text.Substring(from, i - from), false);
                    int end = endOfString(text, i, '"');
                    yield return (text.Substring(i, end - i), true);
                    i = from = end;
                }
                else
                {
                    i++;
                }
            }
            if (from < text.Length)
                yield return (text.Substring(from), false);
        }

        // The index just past the string starting at i.
        private static int endOfString(string text, int i, char quote)
        {
            int j = i + 1;
            while (j < text.Length && text[j] != quote && text[j] != '\n')
                j += text[j] == '\\' ? 2 : 1;
            return Math.Min(text.Length, j + 1);
        }

        // The code cut into statements (ended by ';' outside brackets, strings and comments) and the
        // braces and white space between them.
        private static List<(string Text, bool IsStatement)> split(string code)
        {
            var parts = new List<(string, bool)>();
            int depth = 0, from = 0, i = 0;
            while (i < code.Length)
            {
                char c = code[i];
                if (c == '"' || c == '\'')
                {
                    i = endOfString(code, i, c);
                    continue;
                }
                if (c == '/' && i + 1 < code.Length && code[i + 1] == '/')
                {
                    int end = code.IndexOf('\n', i);
                    i = end < 0 ? code.Length : end;
                    continue;
                }
                if (c == '/' && i + 1 < code.Length && code[i + 1] == '*')
                {
                    int end = code.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? code.Length : end + 2;
                    continue;
                }
                if (c == '(' || c == '[')
                    depth++;
                else if (c == ')' || c == ']')
                    depth--;
                else if (depth == 0 && (c == '{' || c == '}'))
                {
                    parts.Add((code.Substring(from, i + 1 - from), false));
                    from = i + 1;
                }
                else if (depth == 0 && c == ';')
                {
                    parts.Add((code.Substring(from, i - from), true));
                    from = i + 1;
                }
                i++;
            }
            if (from < code.Length)
            {
                string rest = code.Substring(from);
                parts.Add((rest, rest.Trim().Length > 0 && statementStart(rest) < rest.Length));
            }
            return parts;
        }

        // Where the statement starts after white space and comments.
        private static int statementStart(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                if (char.IsWhiteSpace(text[i]))
                    i++;
                else if (text[i] == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    int end = text.IndexOf('\n', i);
                    i = end < 0 ? text.Length : end;
                }
                else if (text[i] == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? text.Length : end + 2;
                }
                else
                    break;
            }
            return i;
        }

        private static List<string> splitTopLevel(string text, char separator)
        {
            var parts = new List<string>();
            int depth = 0, from = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"' || c == '\'')
                {
                    i = endOfString(text, i, c) - 1;
                    continue;
                }
                if (c == '(' || c == '[')
                    depth++;
                else if (c == ')' || c == ']')
                    depth--;
                else if (c == separator && depth == 0)
                {
                    parts.Add(text.Substring(from, i - from));
                    from = i + 1;
                }
            }
            parts.Add(text.Substring(from));
            return parts;
        }
    }
}

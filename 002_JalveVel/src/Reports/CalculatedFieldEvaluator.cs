/*
 * Parses a small formula language once into a tree of nodes, then evaluates that tree against rows
 * of named values. Parse runs Tokenize, then a recursive-descent Parser whose call chain sets
 * precedence: comparison, then + and -, then * and /, then unary minus, then primaries. It rejects
 * leftover tokens. Evaluation recurses through the nodes, and TryToDouble, TruthyOrNull and
 * Compare supply the shared coercion rules. Syntax errors raise CalculatedFieldParseException from
 * Parse. Wrong argument counts and unknown function names raise CalculatedFieldEvaluationException
 * only when Evaluate reaches that call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace JalveVel.Reports
{
    /// <summary>
    /// Small safe expression evaluator for calculated strategy display fields.
    /// Supports: literals (number, string, true/false), field refs <c>[Name]</c>,
    /// parens, unary minus, binary arith (<c>+ - * /</c>), comparisons (<c>= &lt;&gt; &gt; &lt; &gt;= &lt;=</c>),
    /// and function calls: <c>IF</c>, <c>AND</c>, <c>OR</c>, <c>NOT</c>. NULL-safe
    /// throughout: arithmetic with NULL → NULL; comparisons order NULL below any value;
    /// IF treats NULL condition as false; AND/OR use Kleene 3-valued semantics.
    /// </summary>
    public static class CalculatedFieldEvaluator
    {
        /// <summary>
        /// Parse a formula into a reusable AST. Throws <see cref="CalculatedFieldParseException"/>
        /// on bad input. The referenced field names are collected so the caller
        /// can surface precise errors before evaluating.
        /// </summary>
        public static CalculatedFieldExpression Parse(string formula)
        {
            // Whitespace-only input is rejected here. Otherwise the tokenizer would yield only the
            // End token and the parser would fail with a less direct message.
            if (string.IsNullOrWhiteSpace(formula))
                throw new CalculatedFieldParseException("Formula is empty.");

            var tokens = Tokenize(formula);
            var p = new Parser(tokens);
            var root = p.ParseExpression();
            // The parser stops after one complete expression, so trailing tokens are rejected
            // here. Examples are "1 2" and "[a] < [b] < [c]", since comparisons do not chain.
            p.ExpectEnd();

            // Names are collected case-insensitively, so [Price] and [price] are listed once.
            // Whether a row lookup matches either spelling depends on the row dictionary's own
            // comparer.
            var refs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            CollectFieldRefs(root, refs);
            return new CalculatedFieldExpression(root, refs);
        }

        /// <summary>
        /// Number and string literals reference no fields, so the switch has no case for them.
        /// </summary>
        private static void CollectFieldRefs(Node n, HashSet<string> set)
        {
            switch (n)
            {
                case FieldNode f:
                    set.Add(f.Name);
                    break;
                case UnaryNode u:
                    CollectFieldRefs(u.Operand, set);
                    break;
                case BinaryNode b:
                    CollectFieldRefs(b.Left, set);
                    CollectFieldRefs(b.Right, set);
                    break;
                case CallNode c:
                    foreach (var a in c.Args) CollectFieldRefs(a, set);
                    break;
            }
        }

        // ---------- Truthiness / coercion ----------
        private static bool? TruthyOrNull(object v)
        {
            // Order matters. Bools are taken as they are. Anything numeric, including numeric
            // strings, is true when nonzero, so "0" is false but "abc" is true and "" is false.
            // Any other type yields null and is treated like a missing value.
            if (v == null) return null;
            if (v is bool b) return b;
            if (TryToDouble(v, out var d)) return d != 0;
            if (v is string s) return s.Length > 0;
            return null;
        }

        /// <summary>
        /// Bools convert to 1 and 0, so true = 1 compares equal. Strings parse with the invariant
        /// culture and NumberStyles.Any, so a comma is read as a thousands separator, never as a
        /// decimal point. Null and unlisted types fail with d set to 0.
        /// </summary>
        private static bool TryToDouble(object v, out double d)
        {
            switch (v)
            {
                case null: d = 0; return false;
                case double dd: d = dd; return true;
                case int i: d = i; return true;
                case long l: d = l; return true;
                case float f: d = f; return true;
                case decimal m: d = (double)m; return true;
                case bool bb: d = bb ? 1 : 0; return true;
                case string s: return double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d);
                default: d = 0; return false;
            }
        }

        private static int Compare(object l, object r)
        {
            // Null sorts below any value and equals only null, so [x] = [y] is true when both
            // fields are missing.
            if (l == null && r == null) return 0;
            if (l == null) return -1;
            if (r == null) return 1;
            // try numeric compare first
            if (TryToDouble(l, out var ld) && TryToDouble(r, out var rd))
                return ld.CompareTo(rd);
            // fall back to string compare (case-insensitive)
            string ls = l.ToString(), rs = r.ToString();
            // This is reached only when a side is not numeric. "abc" against 5 compares the texts
            // "abc" and "5" ordinally, ignoring case. "10" against 9 took the numeric path above
            // and gives 10 > 9.
            return string.Compare(ls, rs, StringComparison.OrdinalIgnoreCase);
        }

        // ---------- Tokenizer ----------
        internal enum TokenType { Number, String, Ident, Op, LParen, RParen, Comma, End }
        internal sealed class Token
        {
            public TokenType Type;
            public string Text;      // for idents/operators/strings
            public double Num;       // for numbers
            public int Pos;          // for error messages
        }

        /// <summary>
        /// Scans left to right and picks the token kind from the first character; whitespace is
        /// skipped only between tokens. The list always ends with an End token whose Pos is the
        /// formula length, which lets the parser Peek without bounds checks.
        /// </summary>
        private static List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int start = i;

                if (c == '[')
                {
                    // Everything up to the next ']' is the field name, so a name may contain
                    // spaces or operator characters but never ']'. Surrounding spaces are trimmed.
                    int j = s.IndexOf(']', i + 1);
                    if (j < 0) throw new CalculatedFieldParseException($"Unclosed '[' at position {i}.");
                    string name = s.Substring(i + 1, j - i - 1).Trim();
                    if (name.Length == 0) throw new CalculatedFieldParseException($"Empty field reference at position {i}.");
                    list.Add(new Token { Type = TokenType.Ident, Text = name, Pos = start });
                    i = j + 1;
                    continue;
                }
                if (c == '"' || c == '\'')
                {
                    char quote = c;
                    // Either quote character opens a string, and the string ends at the next
                    // matching quote. There is no escape, so a double quote can appear only inside
                    // single quotes and vice versa.
                    int j = s.IndexOf(quote, i + 1);
                    if (j < 0) throw new CalculatedFieldParseException($"Unterminated string at position {i}.");
                    string str = s.Substring(i + 1, j - i - 1);
                    list.Add(new Token { Type = TokenType.String, Text = str, Pos = start });
                    i = j + 1;
                    continue;
                }
                // A leading '.' starts a number only when a digit follows it. Digits and dots are
                // taken greedily, so "1.2.3" fails TryParse and throws. There is no exponent form:
                // "1e5" becomes the number 1 followed by the identifier e5.
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int j = i;
                    while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                    string numStr = s.Substring(i, j - i);
                    if (!double.TryParse(numStr, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                        throw new CalculatedFieldParseException($"Bad number '{numStr}' at position {i}.");
                    list.Add(new Token { Type = TokenType.Number, Num = d, Pos = start });
                    i = j;
                    continue;
                }
                // Bare identifiers get the same token type as bracketed names. The parser tells a
                // call from a field reference by whether a '(' follows.
                if (char.IsLetter(c) || c == '_')
                {
                    int j = i;
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
                    string id = s.Substring(i, j - i);
                    list.Add(new Token { Type = TokenType.Ident, Text = id, Pos = start });
                    i = j;
                    continue;
                }
                // 2-char operators
                if (i + 1 < s.Length)
                {
                    // Two-character operators are matched before single ones so ">=" is not split
                    // into ">" and "=". "!=" has no token and fails on '!'.
                    string two = s.Substring(i, 2);
                    if (two == ">=" || two == "<=" || two == "<>")
                    {
                        list.Add(new Token { Type = TokenType.Op, Text = two, Pos = start });
                        i += 2; continue;
                    }
                }
                switch (c)
                {
                    case '(':
                        list.Add(new Token { Type = TokenType.LParen, Text = "(", Pos = start }); i++; break;
                    case ')':
                        list.Add(new Token { Type = TokenType.RParen, Text = ")", Pos = start }); i++; break;
                    case ',':
                        list.Add(new Token { Type = TokenType.Comma, Text = ",", Pos = start }); i++; break;
                    case '+': case '-': case '*': case '/':
                    case '=': case '<': case '>':
                        list.Add(new Token { Type = TokenType.Op, Text = c.ToString(), Pos = start }); i++; break;
                    default:
                        throw new CalculatedFieldParseException($"Unexpected character '{c}' at position {i}.");
                }
            }
            list.Add(new Token { Type = TokenType.End, Text = "", Pos = s.Length });
            return list;
        }

        // ---------- AST nodes ----------
        internal abstract class Node { public abstract object Eval(IReadOnlyDictionary<string, object> row); }

        private sealed class NumberNode : Node
        {
            public double Value;
            public override object Eval(IReadOnlyDictionary<string, object> row) => Value;
        }
        private sealed class StringNode : Node
        {
            public string Value;
            public override object Eval(IReadOnlyDictionary<string, object> row) => Value;
        }
        private sealed class FieldNode : Node
        {
            public string Name;
            public override object Eval(IReadOnlyDictionary<string, object> row)
            {
                // A null row and a missing name both give null. That null then flows through the
                // other nodes' null rules instead of throwing.
                if (row == null) return null;
                return row.TryGetValue(Name, out var v) ? v : null;
            }
        }
        private sealed class UnaryNode : Node
        {
            public string Op;
            public Node Operand;
            public override object Eval(IReadOnlyDictionary<string, object> row)
            {
                var v = Operand.Eval(row);
                if (v == null) return null;
                // A non-numeric operand such as "abc" gives null rather than an error. The parser
                // builds unary nodes only for "-".
                if (Op == "-") return TryToDouble(v, out var d) ? -d : null;
                throw new CalculatedFieldEvaluationException($"Unknown unary op '{Op}'.");
            }
        }
        private sealed class BinaryNode : Node
        {
            public string Op;
            public Node Left, Right;
            public override object Eval(IReadOnlyDictionary<string, object> row)
            {
                // Both sides are evaluated before the operator is examined, so, unlike IF, AND and
                // OR, binary operators never short-circuit.
                var l = Left.Eval(row);
                var r = Right.Eval(row);

                switch (Op)
                {
                    case "+":
                    case "-":
                    case "*":
                    case "/":
                        // "+" is numeric only, with no string joining: "a" + "b" gives null, and
                        // so does any null operand. Numeric strings do convert, so "6" + 2 gives
                        // 8. Division by zero gives null instead of infinity.
                        if (l == null || r == null) return null;
                        if (!TryToDouble(l, out var ld) || !TryToDouble(r, out var rd)) return null;
                        switch (Op)
                        {
                            case "+": return ld + rd;
                            case "-": return ld - rd;
                            case "*": return ld * rd;
                            case "/": return rd != 0 ? ld / rd : null;
                        }
                        return null;
                    case "=":
                        // Comparisons never yield null; Compare decides how null values and mixed
                        // types are ordered.
                        return Compare(l, r) == 0;
                    case "<>":
                        return Compare(l, r) != 0;
                    case ">":
                        return Compare(l, r) > 0;
                    case "<":
                        return Compare(l, r) < 0;
                    case ">=":
                        return Compare(l, r) >= 0;
                    case "<=":
                        return Compare(l, r) <= 0;
                    default:
                        throw new CalculatedFieldEvaluationException($"Unknown binary op '{Op}'.");
                }
            }
        }
        private sealed class CallNode : Node
        {
            public string Name;
            public List<Node> Args;
            public override object Eval(IReadOnlyDictionary<string, object> row)
            {
                // Function names match case-insensitively. Argument counts are checked here at
                // evaluation time, so Parse accepts IF(1) or FOO() and the error appears only when
                // a row reaches that call.
                switch (Name.ToUpperInvariant())
                {
                    case "IF":
                        if (Args.Count != 3) throw new CalculatedFieldEvaluationException("IF requires 3 args.");
                        var c = TruthyOrNull(Args[0].Eval(row));
                        // Only the chosen branch is evaluated. A null condition selects the else
                        // branch, just as false does.
                        return (c == true) ? Args[1].Eval(row) : Args[2].Eval(row);
                    case "AND":
                        {
                            if (Args.Count < 1) throw new CalculatedFieldEvaluationException("AND requires >=1 arg.");
                            // The first false returns at once, without evaluating the later
                            // arguments; otherwise any null makes the result null. Example:
                            // AND(null, false) is false, but AND(null, true) is null.
                            bool anyNull = false;
                            foreach (var a in Args)
                            {
                                var v = TruthyOrNull(a.Eval(row));
                                if (v == false) return false;
                                if (v == null) anyNull = true;
                            }
                            return anyNull ? null : true;
                        }
                    case "OR":
                        {
                            if (Args.Count < 1) throw new CalculatedFieldEvaluationException("OR requires >=1 arg.");
                            // Mirrors AND: the first true wins, and otherwise any null gives null.
                            // So OR(null, true) is true and OR(null, false) is null.
                            bool anyNull = false;
                            foreach (var a in Args)
                            {
                                var v = TruthyOrNull(a.Eval(row));
                                if (v == true) return true;
                                if (v == null) anyNull = true;
                            }
                            return anyNull ? null : false;
                        }
                    case "NOT":
                        {
                            if (Args.Count != 1) throw new CalculatedFieldEvaluationException("NOT requires 1 arg.");
                            var v = TruthyOrNull(Args[0].Eval(row));
                            // NOT(null) stays null, and NOT("abc") is false because a non-empty
                            // non-numeric string is truthy.
                            return v == null ? null : !v.Value;
                        }
                    default:
                        throw new CalculatedFieldEvaluationException($"Unknown function '{Name}'.");
                }
            }
        }

        /// <summary>
        /// Each level calls the next tighter one for its operands, so precedence comes from the
        /// call chain. _pos only moves forward and never passes End, because ParsePrimary throws on
        /// End instead of consuming it.
        /// </summary>
        private sealed class Parser
        {
            private readonly List<Token> _toks;
            private int _pos;
            public Parser(List<Token> toks) { _toks = toks; _pos = 0; }

            private Token Peek() => _toks[_pos];
            private Token Consume() => _toks[_pos++];
            private bool MatchOp(string op) => Peek().Type == TokenType.Op && Peek().Text == op;

            public void ExpectEnd()
            {
                if (Peek().Type != TokenType.End)
                    throw new CalculatedFieldParseException($"Unexpected '{Peek().Text}' at position {Peek().Pos}.");
            }

            public Node ParseExpression() => ParseComparison();

            /// <summary>
            /// At most one comparison operator is taken, and comparisons bind looser than
            /// arithmetic. So [a] + 1 &gt; [b] * 2 compares the two computed sides.
            /// </summary>
            private Node ParseComparison()
            {
                var left = ParseAdd();
                if (Peek().Type == TokenType.Op)
                {
                    string t = Peek().Text;
                    if (t == "=" || t == "<>" || t == ">" || t == "<" || t == ">=" || t == "<=")
                    {
                        Consume();
                        var right = ParseAdd();
                        return new BinaryNode { Op = t, Left = left, Right = right };
                    }
                }
                return left;
            }
            private Node ParseAdd()
            {
                var left = ParseMul();
                // The loop builds left-associative trees: 10 - 3 - 2 parses as (10 - 3) - 2 = 5,
                // not 10 - (3 - 2) = 9.
                while (MatchOp("+") || MatchOp("-"))
                {
                    string op = Consume().Text;
                    var right = ParseMul();
                    left = new BinaryNode { Op = op, Left = left, Right = right };
                }
                return left;
            }
            private Node ParseMul()
            {
                var left = ParseUnary();
                while (MatchOp("*") || MatchOp("/"))
                {
                    string op = Consume().Text;
                    var right = ParseUnary();
                    left = new BinaryNode { Op = op, Left = left, Right = right };
                }
                return left;
            }
            private Node ParseUnary()
            {
                // Unary minus binds tighter than * and /, and recursion allows repeats. So -2 * 3
                // is (-2) * 3 and --4 is 4. There is no unary plus, so +4 is rejected in
                // ParsePrimary.
                if (MatchOp("-"))
                {
                    Consume();
                    return new UnaryNode { Op = "-", Operand = ParseUnary() };
                }
                return ParsePrimary();
            }
            private Node ParsePrimary()
            {
                var t = Peek();
                switch (t.Type)
                {
                    case TokenType.Number:
                        Consume();
                        return new NumberNode { Value = t.Num };
                    case TokenType.String:
                        Consume();
                        return new StringNode { Value = t.Text };
                    case TokenType.LParen:
                        Consume();
                        // Parentheses create no node of their own; they just restart parsing at
                        // the lowest precedence level.
                        var inner = ParseExpression();
                        if (Peek().Type != TokenType.RParen)
                            throw new CalculatedFieldParseException($"Expected ')' at position {Peek().Pos}.");
                        Consume();
                        return inner;
                    case TokenType.Ident:
                        {
                            string name = t.Text;
                            Consume();
                            // function call?
                            if (Peek().Type == TokenType.LParen)
                            {
                                Consume(); // (
                                var args = new List<Node>();
                                // An empty argument list is accepted here, so NOT() parses and
                                // fails only at evaluation.
                                if (Peek().Type != TokenType.RParen)
                                {
                                    args.Add(ParseExpression());
                                    while (Peek().Type == TokenType.Comma)
                                    {
                                        Consume();
                                        args.Add(ParseExpression());
                                    }
                                }
                                if (Peek().Type != TokenType.RParen)
                                    throw new CalculatedFieldParseException($"Expected ')' in call to '{name}' at position {Peek().Pos}.");
                                Consume();
                                return new CallNode { Name = name, Args = args };
                            }
                            // Any identifier without a following '(' becomes a field lookup, the
                            // same as a bracketed name.
                            return new FieldNode { Name = name };
                        }
                    default:
                        throw new CalculatedFieldParseException($"Unexpected token '{t.Text}' at position {t.Pos}.");
                }
            }
        }
    }

    /// <summary>
    /// Compiled calculated-field expression. Reusable across rows — call
    /// <see cref="Evaluate"/> for each row to avoid re-tokenizing/parsing.
    /// </summary>
    public sealed class CalculatedFieldExpression
    {
        private readonly CalculatedFieldEvaluator.Node _root;
        /// <summary>
        /// Exposes the case-insensitive name set built by Parse.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<string> ReferencedFields { get; }

        internal CalculatedFieldExpression(CalculatedFieldEvaluator.Node root, HashSet<string> refs)
        {
            _root = root;
            ReferencedFields = refs;
        }

        /// <summary>
        /// Evaluate against a row of typed values. Returns the value of the field
        /// reference if the formula is a single bare field ref, else the computed
        /// expression result. NULL propagates as <c>null</c>.
        /// </summary>
        public object Evaluate(IReadOnlyDictionary<string, object> row) => _root.Eval(row);
    }

    /// <summary>
    /// Raised during Parse by the tokenizer or parser, so a bad formula can be rejected before any
    /// row is evaluated.
    /// </summary>
    public sealed class CalculatedFieldParseException : Exception
    {
        public CalculatedFieldParseException(string msg) : base(msg) { }
    }
    /// <summary>
    /// Raised from Evaluate for a wrong argument count, an unknown function name or an unknown
    /// operator.
    /// </summary>
    public sealed class CalculatedFieldEvaluationException : Exception
    {
        public CalculatedFieldEvaluationException(string msg) : base(msg) { }
    }
}

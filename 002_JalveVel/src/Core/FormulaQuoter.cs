using System.Text;

namespace JalveVel.Core
{
    /// <summary>
    /// Puts double quotes around formula arguments that would otherwise break a formula string
    /// ("Name(arg1,arg2)[Output]"): text holding a comma, bracket, semicolon or '#', or with
    /// spaces at its ends.
    /// </summary>
    public static class FormulaQuoter
    {
        private static readonly char[] special = { ',', '(', ')', '[', ']', ';', '#' };

        /// <summary>The argument, quoted when it needs it; numbers and plain names stay as they are.</summary>
        public static string QuoteIfNeeded(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                return value;
            if (value.IndexOfAny(special) < 0 && value.Trim() == value)
                return value;
            return "\"" + value.Replace("\"", "") + "\"";
        }

        /// <summary>
        /// An area's formula list ("MAIN#MA(10),Name(S&amp;P 500; Index)") with the arguments of each
        /// formula quoted where needed. An argument that is itself a formula (it has brackets)
        /// stays as it is.
        /// </summary>
        public static string QuoteAreaFormulaParametersIfNeeded(string areaFormulas)
        {
            if (string.IsNullOrEmpty(areaFormulas))
                return areaFormulas;
            var result = new StringBuilder();
            int i = 0;
            while (i < areaFormulas.Length)
            {
                char c = areaFormulas[i];
                if (c != '(')
                {
                    result.Append(c);
                    i++;
                    continue;
                }
                int close = matchingClose(areaFormulas, i);
                if (close < 0)
                {
                    result.Append(areaFormulas.Substring(i));
                    break;
                }
                List<string> args = splitArgs(areaFormulas.Substring(i + 1, close - i - 1));
                result.Append('(').Append(string.Join(",", args.Select(a => a.IndexOf('(') >= 0 ? a : QuoteIfNeeded(a.Trim())))).Append(')');
                i = close + 1;
            }
            return result.ToString();
        }

        private static int matchingClose(string s, int open)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '"')
                    quoted = !quoted;
                else if (!quoted && s[i] == '(')
                    depth++;
                else if (!quoted && s[i] == ')' && --depth == 0)
                    return i;
            }
            return -1;
        }

        private static List<string> splitArgs(string inner)
        {
            var args = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < inner.Length; i++)
            {
                char c = inner[i];
                if (c == '"')
                    quoted = !quoted;
                else if (quoted)
                    continue;
                else if (c == '(' || c == '[')
                    depth++;
                else if (c == ')' || c == ']')
                    depth--;
                else if (c == ',' && depth == 0)
                {
                    args.Add(inner.Substring(start, i - start));
                    start = i + 1;
                }
            }
            args.Add(inner.Substring(start));
            return args;
        }
    }
}

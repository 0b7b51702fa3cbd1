namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// A formula reference as FML and the host write it: "Group.Name(args)[Output]#TF". Group,
    /// args, output and timeframe are optional ("Name", "Name[0]", "HK.HK_PctB(24,2)[B]",
    /// "Bongo[BongoUp]#DAY1", "X#W").
    /// </summary>
    public class FormulaSpec
    {
        /// <summary>The formula's name with its group prefix, if any ("HK.HK_PctB").</summary>
        public string Name { get; private set; }

        /// <summary>The arguments in order, null when the name has no brackets.</summary>
        public List<string> Args { get; private set; }

        /// <summary>The output asked for, null for the first.</summary>
        public string Output { get; private set; }

        /// <summary>The timeframe suffix after '#', null when none.</summary>
        public string Timeframe { get; private set; }

        public static FormulaSpec Parse(string formula)
        {
            var spec = new FormulaSpec();
            string s = (formula ?? "").Trim();
            // A trailing "!" is the host's left-axis flag.
            s = s.TrimEnd('!').Trim();
            int hash = s.LastIndexOf('#');
            if (hash >= 0 && s.IndexOf(']', hash) < 0 && s.IndexOf(')', hash) < 0)
            {
                spec.Timeframe = s.Substring(hash + 1).Trim();
                s = s.Substring(0, hash).Trim();
            }
            if (s.EndsWith("]"))
            {
                int open = s.LastIndexOf('[');
                if (open >= 0)
                {
                    spec.Output = s.Substring(open + 1, s.Length - open - 2).Trim();
                    s = s.Substring(0, open).Trim();
                }
            }
            int paren = s.IndexOf('(');
            if (paren >= 0)
            {
                int close = s.LastIndexOf(')');
                string inner = close > paren ? s.Substring(paren + 1, close - paren - 1) : s.Substring(paren + 1);
                spec.Args = SplitArgs(inner);
                s = s.Substring(0, paren).Trim();
            }
            spec.Name = s;
            return spec;
        }

        /// <summary>The output this spec asks for from the package: by name, or the first when none is named.</summary>
        public FormulaData Pick(FormulaPackage package)
        {
            if (package == null || package.Count == 0)
                return null;
            if (string.IsNullOrEmpty(Output))
                return package[0];
            return package[Output];
        }

        private static List<string> SplitArgs(string inner)
        {
            var result = new List<string>();
            if (inner.Trim().Length == 0)
                return result;
            int depth = 0, start = 0;
            for (int i = 0; i < inner.Length; i++)
            {
                char c = inner[i];
                if (c == '(' || c == '[')
                    depth++;
                else if (c == ')' || c == ']')
                    depth--;
                else if (c == ',' && depth == 0)
                {
                    result.Add(inner.Substring(start, i - start).Trim().Trim('"'));
                    start = i + 1;
                }
            }
            result.Add(inner.Substring(start).Trim().Trim('"'));
            return result;
        }
    }
}

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// What Run returns: the output series in draw order (a FILLRGN must come after the lines it
    /// shades). Series left out are computed but not drawn. The string is a short name, usually "".
    /// </summary>
    public class FormulaPackage
    {
        public FormulaPackage(params FormulaData[] output)
            : this((IEnumerable<FormulaData>)output, "")
        {
        }

        public FormulaPackage(FormulaData[] output, string shortName)
            : this((IEnumerable<FormulaData>)output, shortName)
        {
        }

        public FormulaPackage(FormulaData output, string shortName)
            : this(new[] { output }, shortName)
        {
        }

        /// <summary>
        /// Output series listed one by one followed by the short name, as in
        /// new FormulaPackage(a, b, ""): the series in order, the last string as the short name.
        /// </summary>
        public FormulaPackage(params object[] outputAndShortName)
            : this(outputAndShortName.OfType<FormulaData>(), outputAndShortName.OfType<string>().LastOrDefault())
        {
        }

        public FormulaPackage(IEnumerable<FormulaData> output, string shortName)
        {
            Outputs = output != null ? output.ToList() : new List<FormulaData>();
            ShortName = shortName ?? "";
        }

        /// <summary>The output series in draw order.</summary>
        public List<FormulaData> Outputs { get; }

        /// <summary>The short name given to the constructor.</summary>
        public string ShortName { get; set; }

        public int Count => Outputs.Count;

        /// <summary>The output at the position.</summary>
        public FormulaData this[int index] => Outputs[index];

        /// <summary>
        /// The output of the name (exact first, then ignoring case); a number names the position
        /// ("0" is the first output). Null when there is none.
        /// </summary>
        public FormulaData this[string name]
        {
            get
            {
                if (name == null)
                    return null;
                string n = name.Trim();
                foreach (FormulaData f in Outputs)
                    if (!(f is null) && string.Equals(f.Name, n, StringComparison.Ordinal))
                        return f;
                foreach (FormulaData f in Outputs)
                    if (!(f is null) && string.Equals(f.Name?.Trim(), n, StringComparison.OrdinalIgnoreCase))
                        return f;
                if (int.TryParse(n, out int index) && index >= 0 && index < Outputs.Count)
                    return Outputs[index];
                return null;
            }
        }

        /// <summary>The names of the outputs in order (null names as "").</summary>
        public List<string> OutputNames => Outputs.Select(f => f is null ? "" : f.Name ?? "").ToList();
    }
}

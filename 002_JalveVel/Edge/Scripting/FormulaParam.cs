namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// A script parameter as registered by AddParam: name, default, range (all kept as text, as
    /// the scripts write them), description and kind. Value is the current setting; the engine
    /// copies it into the script's public field of the same name before Run.
    /// </summary>
    public class FormulaParam : System.ComponentModel.IDataErrorInfo
    {
        public FormulaParam()
        {
        }

        public FormulaParam(string name, string defaultValue, string minValue, string maxValue, string description, FormulaParamType paramType)
        {
            Name = name;
            DefaultValue = defaultValue;
            Value = defaultValue;
            MinValue = minValue;
            MaxValue = maxValue;
            Description = description;
            ParamType = paramType;
        }

        /// <summary>A copy of another parameter (not attached to any owner).</summary>
        public FormulaParam(FormulaParam other)
            : this(other.Name, other.DefaultValue, other.MinValue, other.MaxValue, other.Description, other.ParamType)
        {
            Value = other.Value;
        }

        public string Name { get; set; }
        public string DefaultValue { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string Description { get; set; }
        public FormulaParamType ParamType { get; set; }

        /// <summary>The current value as text.</summary>
        public string Value { get; set; }

        /// <summary>The list this parameter belongs to, if any (Remove takes it out of there).</summary>
        public IList<FormulaParam> Owner { get; set; }

        /// <summary>Takes the parameter out of the list it belongs to.</summary>
        public void Remove()
        {
            Owner?.Remove(this);
            Owner = null;
        }

        /// <summary>The designer's check of the name: a script field needs a letter first, then letters, digits or underscores.</summary>
        string System.ComponentModel.IDataErrorInfo.this[string columnName] =>
            columnName == nameof(Name) && !System.Text.RegularExpressions.Regex.IsMatch(Name ?? "", "^[A-Za-z_][A-Za-z0-9_]*$")
                ? "The parameter name must start with a letter and contain only letters, digits and underscores."
                : "";

        string System.ComponentModel.IDataErrorInfo.Error => "";

        public override string ToString() => Name + "=" + Value;
    }
}

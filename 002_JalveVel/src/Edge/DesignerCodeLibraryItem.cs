namespace JalveVel.Edge
{
    /// <summary>
    /// An entry of a designer library: a chart script of the script library, a selector or a
    /// function a selector is built from. CreateType is the class the entry makes (it has a
    /// parameterless constructor); the display fields say where and how it is listed.
    /// </summary>
    public class DesignerCodeLibraryItem
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public Type CreateType { get; set; }
        public DesignerCodeCategory Category { get; set; }

        /// <summary>The group the entry is listed under ("My Scripts", "System Indicators" ...).</summary>
        public string DisplayCategory { get; set; }

        /// <summary>The position of DisplayCategory among the groups (lower first).</summary>
        public int DisplayCategorySortOrder { get; set; }

        /// <summary>The script's own grouping (its UserCategory, or its group in the script file).</summary>
        public string ScriptGroup { get; set; }

        /// <summary>The file the entry comes from: the script file, or the script library when it has none.</summary>
        public string SourceFilename { get; set; }

        public Image Icon { get; set; }
        public bool IsCodeEditable { get; set; }
        public bool IsFavorite { get; set; }
        public bool IsSeriesSelector { get; set; }
        public bool HasEntryEvents { get; set; }
        public bool HasExitEvents { get; set; }

        public override string ToString() => DisplayName ?? Name;
    }
}

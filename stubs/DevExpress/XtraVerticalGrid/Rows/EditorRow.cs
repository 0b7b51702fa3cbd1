// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>A row editing one property, named by its field name (the path from the selected object); the row's
    /// name is "row" followed by that field name.</summary>
    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName)
        {
            Properties.FieldName = fieldName;
            Name = "row" + fieldName;
        }
        private EditorRowProperties _properties;
        public EditorRowProperties Properties { get => _properties ??= new EditorRowProperties(); set => _properties = value; }
    }

    public class EditorRowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
    }

}

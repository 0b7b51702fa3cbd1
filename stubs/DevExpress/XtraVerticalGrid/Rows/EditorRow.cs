// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string p0) { }
        private EditorRowProperties _properties;
        public EditorRowProperties Properties { get => _properties ??= new EditorRowProperties(); set => _properties = value; }
        public object ChildRows { get; set; }
        public bool Expanded { get; set; }
    }

    public class EditorRowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
    }

}

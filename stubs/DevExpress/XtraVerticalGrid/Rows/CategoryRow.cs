// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Rows): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>A row grouping the rows of one category.</summary>
    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
        private CategoryRowProperties _properties;
        public CategoryRowProperties Properties { get => _properties ??= new CategoryRowProperties(); set => _properties = value; }
    }

    public class CategoryRowProperties
    {
        public string Caption { get; set; }
    }

}

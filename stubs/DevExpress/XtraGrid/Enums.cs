// Stand-in for DevExpress (DevExpress.XtraGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText,
        Custom
    }

}

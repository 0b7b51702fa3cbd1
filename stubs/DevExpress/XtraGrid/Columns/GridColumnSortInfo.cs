// Stand-in for DevExpress (DevExpress.XtraGrid.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo() { }
        public GridColumnSortInfo(object p0, object p1) { }
    }

}

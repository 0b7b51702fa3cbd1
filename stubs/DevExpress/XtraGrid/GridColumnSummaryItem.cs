// Stand-in for DevExpress (DevExpress.XtraGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid
{
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(object p0) { }
    }

}

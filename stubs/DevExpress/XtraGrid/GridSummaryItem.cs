// Stand-in for DevExpress (DevExpress.XtraGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {

    }

}

// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Base): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnView : BaseView
    {
        public event RowAllowEventHandler BeforeLeaveRow;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
    }

}

// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid
{
    public class ColumnHeaderCustomDrawEventArgsCache
    {
        public Graphics Graphics { get; set; }
    }

    public class ColumnHeaderCustomDrawEventArgsInfo
    {
        private ColumnHeaderCustomDrawEventArgsInfoInnerElements _innerElements;
        public ColumnHeaderCustomDrawEventArgsInfoInnerElements InnerElements { get => _innerElements ??= new ColumnHeaderCustomDrawEventArgsInfoInnerElements(); set => _innerElements = value; }
    }

    public class ColumnHeaderCustomDrawEventArgsInfoInnerElements : System.Collections.ObjectModel.Collection<object>
    {

    }

    public class ColumnHeaderCustomDrawEventArgsPainter
    {
        /// <summary>
        /// DrawObject draws nothing here; DevExpress's painter draws the given header element.
        /// </summary>
        public void DrawObject(ColumnHeaderCustomDrawEventArgsInfo p0) { }
    }

}

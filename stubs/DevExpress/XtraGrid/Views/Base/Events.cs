// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Base): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : EventArgs
    {
        private DevExpress.XtraGrid.Columns.GridColumn _column;
        public DevExpress.XtraGrid.Columns.GridColumn Column { get => _column ??= new DevExpress.XtraGrid.Columns.GridColumn(); set => _column = value; }
        public object RowHandle { get; set; }
        public object Value { get; set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public bool IsGetData { get; set; }
        public Image Value { get; set; }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        private DevExpress.XtraGrid.Columns.GridColumn _column;
        public DevExpress.XtraGrid.Columns.GridColumn Column { get => _column ??= new DevExpress.XtraGrid.Columns.GridColumn(); set => _column = value; }
        public object ListSourceRowIndex1 { get; set; }
        public object ListSourceRowIndex2 { get; set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
        public object RowObject1 { get; set; }
        public object RowObject2 { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public int PrevFocusedRowHandle { get; set; }
        public object FocusedRowHandle { get; set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
        public bool Allow { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

}

// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Base): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
        public int RowHandle { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public bool IsGetData { get; set; }
        public object Value { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public int ListSourceRowIndex { get; set; }
        public object Row { get; set; }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        private DevExpress.XtraGrid.Columns.GridColumn _column;
        /// <summary>
        /// A Column that was never set gives a new, unattached GridColumn in this stub, whereas
        /// DevExpress passes the column whose rows are being compared.
        /// </summary>
        public DevExpress.XtraGrid.Columns.GridColumn Column { get => _column ??= new DevExpress.XtraGrid.Columns.GridColumn(); set => _column = value; }
        public int ListSourceRowIndex1 { get; set; }
        public int ListSourceRowIndex2 { get; set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
        public object RowObject1 { get; set; }
        public object RowObject2 { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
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

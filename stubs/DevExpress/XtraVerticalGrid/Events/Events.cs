// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Events): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs() { }
        public CellValueChangedEventArgs(DevExpress.XtraVerticalGrid.Rows.BaseRow row, object value) { Row = row; Value = value; }
        public DevExpress.XtraVerticalGrid.Rows.BaseRow Row { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public enum RowChangeTypeEnum
    {
        Value,
        Add,
        Delete,
        Expanded
    }

    public class RowChangedEventArgs : EventArgs
    {
        public RowChangedEventArgs() { }
        public RowChangedEventArgs(DevExpress.XtraVerticalGrid.Rows.BaseRow row, RowChangeTypeEnum changeType) { Row = row; ChangeType = changeType; }
        public DevExpress.XtraVerticalGrid.Rows.BaseRow Row { get; }
        public RowChangeTypeEnum ChangeType { get; }
    }

    public delegate void RowChangedEventHandler(object sender, RowChangedEventArgs e);

    /// <summary>
    /// Only the new row is carried, whereas DevExpress's arguments also give the previously focused
    /// row.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(DevExpress.XtraVerticalGrid.Rows.BaseRow row) { Row = row; }
        public DevExpress.XtraVerticalGrid.Rows.BaseRow Row { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

}

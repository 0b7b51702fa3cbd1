// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Base): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Names one grid cell as the object of a tool tip.</summary>
    public class CellToolTipInfo
    {
        public CellToolTipInfo() { }
        public CellToolTipInfo(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, string tag)
        {
            RowHandle = rowHandle;
            Column = column;
            Tag = tag;
        }

        public int RowHandle { get; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
        public string Tag { get; }

        public override bool Equals(object obj) => obj is CellToolTipInfo o && o.RowHandle == RowHandle && o.Column == Column && o.Tag == Tag;
        public override int GetHashCode() => RowHandle ^ (Column?.GetHashCode() ?? 0);
    }
}

// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid.ViewInfo): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRowCell { get; set; }
        public int RowHandle { get; set; }
        private DevExpress.XtraGrid.Columns.GridColumn _column;
        public DevExpress.XtraGrid.Columns.GridColumn Column { get => _column ??= new DevExpress.XtraGrid.Columns.GridColumn(); set => _column = value; }
        public bool InColumn { get; set; }
        public bool InRow { get; set; }
        public bool InGroupRow { get; set; }
        public Point HitPoint { get; set; }
        public object HitTest { get; set; }
    }

}

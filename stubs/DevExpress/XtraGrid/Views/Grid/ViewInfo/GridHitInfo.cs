// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid.ViewInfo): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InRow => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;
        public bool InColumn => HitTest == GridHitTest.Column;
        /// <summary>
        /// Always false here; DevExpress reports hits on group rows.
        /// </summary>
        public bool InGroupRow => false;
        public bool InColumnPanel => HitTest == GridHitTest.Column;
        public bool IsValid => true;
        public int RowHandle { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public GridHitTest HitTest { get; set; }
    }

}

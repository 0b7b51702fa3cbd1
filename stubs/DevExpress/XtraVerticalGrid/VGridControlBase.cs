// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>Base of the vertical grids: their rows.</summary>
    public class VGridControlBase : Control
    {
        private DevExpress.XtraVerticalGrid.Rows.VGridRows _rows;
        public DevExpress.XtraVerticalGrid.Rows.VGridRows Rows => _rows ??= new DevExpress.XtraVerticalGrid.Rows.VGridRows();
    }

}

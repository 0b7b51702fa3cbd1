// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : VGridControlBase
    {
        public DevExpress.XtraVerticalGrid.Rows.BaseRow FocusedRow { get; set; }
        public virtual void RetrieveFields() { }
        /// <summary>Makes the list of rows shown (derived grids choose their own).</summary>
        protected virtual DevExpress.XtraVerticalGrid.Rows.GridRowReadOnlyCollection CreateVisibleRows() => new DevExpress.XtraVerticalGrid.Rows.GridRowReadOnlyCollection();
        public object UseDirectXPaint { get; set; }
        public object SelectedObject { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public System.ComponentModel.PropertyDescriptor GetPropertyDescriptor(DevExpress.XtraVerticalGrid.Rows.EditorRow p0, ref object p1) => default;
    }

}

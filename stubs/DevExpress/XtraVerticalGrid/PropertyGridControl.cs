// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : VGridControlBase
    {
        public DevExpress.XtraVerticalGrid.Rows.BaseRow FocusedRow { get; set; }
        public virtual void RetrieveFields() { }
        public virtual void CreateVisibleRows() { }
        public object UseDirectXPaint { get; set; }
        public object SelectedObject { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public System.ComponentModel.PropertyDescriptor GetPropertyDescriptor(DevExpress.XtraVerticalGrid.Rows.EditorRow p0, ref object p1) => default;
    }

}

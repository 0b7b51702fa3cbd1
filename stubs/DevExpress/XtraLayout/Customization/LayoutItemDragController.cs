// Stand-in for DevExpress (DevExpress.XtraLayout.Customization): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout.Customization
{
    public class LayoutItemDragController
    {
        public LayoutItemDragController() { }
        public LayoutItemDragController(DevExpress.XtraLayout.SimpleLabelItem p0, DevExpress.XtraLayout.LayoutControlItem p1, object p2, object p3, object p4) { }
    }

}

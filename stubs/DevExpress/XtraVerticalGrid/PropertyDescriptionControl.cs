// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyDescriptionControl : Control
    {
        public PropertyDescriptionControl() { }
        public Control PropertyGrid { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : System.ComponentModel.Component
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
    }

}

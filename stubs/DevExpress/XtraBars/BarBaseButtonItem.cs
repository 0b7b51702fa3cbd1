// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarBaseButtonItem : BarItem
    {
        public event ItemClickEventHandler ItemClick;
        public bool Enabled { get; set; }
        public object ButtonStyle { get; set; }
        public bool Down { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.Utils.Menu): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string p0, EventHandler p1, object p2) { }
        public object Tag { get; set; }
        public bool Visible { get; set; }
    }

}

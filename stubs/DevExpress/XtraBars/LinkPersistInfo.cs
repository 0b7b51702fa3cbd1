// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo() { }
        public LinkPersistInfo(object p0) { }
        public LinkPersistInfo(object p0, bool p1) { }
        public LinkPersistInfo(object p0, BarButtonItem p1, string p2, bool p3, bool p4, bool p5, int p6, object p7, object p8) { }
    }

}

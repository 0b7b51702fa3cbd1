// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class LocalImageLocator
    {
        public LocalImageLocator() { }
        public LocalImageLocator(string p0) { }
    }

}

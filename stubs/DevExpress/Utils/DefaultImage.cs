// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class DefaultImage
    {
        public DefaultImage() { }
        public DefaultImage(LocalImageLocator p0) { }
        public DefaultImage(LocalImageLocator p0, DPIAwareImage[] p1) { }
    }

}

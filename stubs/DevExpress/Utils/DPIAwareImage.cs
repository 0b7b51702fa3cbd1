// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class DPIAwareImage
    {
        public DPIAwareImage() { }
        public DPIAwareImage(LocalImageLocator p0, int p1) { }
    }

}

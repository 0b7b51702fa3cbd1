// Stand-in for DevExpress (DevExpress.Data.Mask.Internal): plain Windows Forms in place of the vendor library.

namespace DevExpress.Data.Mask.Internal
{
    public class MaskSettings
    {
        public void Set(string p0, string p1) { }
    }

}

// Stand-in for DevExpress (DevExpress.XtraLayout.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int p0, int p1, int p2, int p3) { }
    }

}

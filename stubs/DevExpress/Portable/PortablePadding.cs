// Stand-in for DevExpress (DevExpress.Portable): plain Windows Forms in place of the vendor library.

namespace DevExpress.Portable
{
    public struct PortablePadding
    {
        public PortablePadding(int p0, int p1, int p2, int p3) { }
    }

}

// Stand-in for DevExpress (DevExpress.XtraNavBar): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraNavBar
{
    public class NavBarItemLink
    {
        public NavBarItemLink() { }
        public NavBarItemLink(NavBarItem p0) { Item = p0; }
        public NavBarItem Item { get; }
    }

}

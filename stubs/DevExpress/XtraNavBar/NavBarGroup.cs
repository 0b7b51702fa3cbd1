// Stand-in for DevExpress (DevExpress.XtraNavBar): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraNavBar
{
    public class NavBarGroup : System.ComponentModel.Component
    {
        public NavBarGroup() { }
        public string Caption { get; set; }
        /// <summary>
        /// Only stored here, whereas DevExpress expands or collapses the group's links.
        /// </summary>
        public bool Expanded { get; set; }
        public object GroupCaptionUseImage { get; set; }
        public object GroupStyle { get; set; }
        private NavBarGroupItemLinks _itemLinks;
        public NavBarGroupItemLinks ItemLinks { get => _itemLinks ??= new NavBarGroupItemLinks(); set => _itemLinks = value; }
        public string Name { get; set; }
    }

    public class NavBarGroupItemLinks : System.Collections.ObjectModel.Collection<NavBarItemLink>
    {
        public void AddRange(NavBarItemLink[] p0) { foreach (var item in p0) Add(item); }
    }

}

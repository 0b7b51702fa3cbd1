// Stand-in for DevExpress (DevExpress.XtraNavBar): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : System.ComponentModel.Component
    {
        public NavBarItem() { }
        public string Caption { get; set; }
        private NavBarItemImageOptions _imageOptions;
        public NavBarItemImageOptions ImageOptions { get => _imageOptions ??= new NavBarItemImageOptions(); set => _imageOptions = value; }
        public string Name { get; set; }
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarItemLink link) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
    }

    public class NavBarItemImageOptions
    {
        /// <summary>
        /// Only stored; the stub's buttons show no image, unlike DevExpress.
        /// </summary>
        public int LargeImageIndex { get; set; }
    }

}

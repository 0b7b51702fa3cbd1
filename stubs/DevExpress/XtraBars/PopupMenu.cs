// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class PopupMenu : PopupMenuBase, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public PopupMenu() { }
        public void ShowPopup(BarManager p0, Point p1) { }
        public PopupMenu(System.ComponentModel.IContainer p0) { }
        private LinksInfo _linksPersistInfo;
        public LinksInfo LinksPersistInfo { get => _linksPersistInfo ??= new LinksInfo(); set => _linksPersistInfo = value; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
    }

}

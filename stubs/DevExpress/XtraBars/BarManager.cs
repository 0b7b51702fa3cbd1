// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public BarManager() { }
        public BarManager(System.ComponentModel.IContainer p0) { }
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        private Bars _bars;
        public Bars Bars { get => _bars ??= new Bars(); set => _bars = value; }
        private BarDockControls _dockControls;
        public BarDockControls DockControls { get => _dockControls ??= new BarDockControls(); set => _dockControls = value; }
        public object Form { get; set; }
        public System.ComponentModel.Component Images { get; set; }
        private BarItems _items;
        public BarItems Items { get => _items ??= new BarItems(); set => _items = value; }
        public int MaxItemId { get; set; }
        public object ActiveEditor { get; set; }
        public BarAndDockingController Controller { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        private DevExpress.XtraEditors.Repository.RepositoryItemCollection _repositoryItems;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); set => _repositoryItems = value; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
    }

}

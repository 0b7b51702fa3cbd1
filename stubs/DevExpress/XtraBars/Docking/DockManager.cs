// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public DockManager() { }
        public DockManager(System.ComponentModel.IContainer p0) { }
        public int AutoHideSpeed { get; set; }
        public DevExpress.XtraBars.BarAndDockingController Controller { get; set; }
        public DevExpress.XtraBars.Docking.Helpers.DockMode DockMode { get; set; }
        public UserControl Form { get; set; }
        private DockPanelCollection _hiddenPanels;
        public DockPanelCollection HiddenPanels { get => _hiddenPanels ??= new DockPanelCollection(); set => _hiddenPanels = value; }
        public DevExpress.XtraBars.BarManager MenuManager { get; set; }
        public System.Collections.Specialized.StringCollection TopZIndexControls { get; set; }
        public object AutoHiddenPanelShowMode { get; set; }
        private DockManagerDockingOptions _dockingOptions;
        public DockManagerDockingOptions DockingOptions { get => _dockingOptions ??= new DockManagerDockingOptions(); set => _dockingOptions = value; }
        private DockPanelCollection _rootPanels;
        public DockPanelCollection RootPanels { get => _rootPanels ??= new DockPanelCollection(); set => _rootPanels = value; }
        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelCancelEventHandler StartDocking;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void RestoreLayoutFromXml(object p0) { }
        public void SaveLayoutToXml(object p0) { }
        public string LayoutVersion { get; set; }
        public bool IsInitialized { get; set; }
        public event DevExpress.Utils.LayoutAllowEventHandler BeforeLoadLayout;
        public event EndSizingEventHandler EndSizing;
        public void ForceInitialize() { }
    }

    public class DockManagerDockingOptions
    {
        public bool CloseActiveTabOnly { get; set; }
        public bool FloatOnDblClick { get; set; }
        public DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode HidePanelsImmediately { get; set; }
        public bool ShowMaximizeButton { get; set; }
    }

}

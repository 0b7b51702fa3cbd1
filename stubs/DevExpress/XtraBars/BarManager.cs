// Stand-in for DevExpress (DevExpress.XtraBars): bars of a form shown as Windows Forms tool strips.

namespace DevExpress.XtraBars
{
    /// <summary>Owns the bar items and the bars of a form; each bar is shown as a tool strip in the dock control of its
    /// side (laid out when the dock controls are created, and again when the bars change).</summary>
    public class BarManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() => LayoutBars();

        private Bars _bars;
        private BarItems _items;

        public BarManager() { }
        public BarManager(System.ComponentModel.IContainer container) { container?.Add(this); }
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }

        public Bars Bars
        {
            get
            {
                if (_bars == null)
                {
                    _bars = new Bars();
                    _bars.ItemAdded += bar => bar.Manager = this;
                    _bars.Changed += (s, e) => LayoutBars();
                }
                return _bars;
            }
        }

        private BarDockControls _dockControls;
        public BarDockControls DockControls { get => _dockControls ??= new BarDockControls(); set => _dockControls = value; }
        public Control Form { get; set; }
        public System.ComponentModel.Component Images { get; set; }

        public BarItems Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new BarItems();
                    _items.ItemAdded += item => item.Manager = this;
                }
                return _items;
            }
        }

        public int MaxItemId { get; set; }
        /// <summary>The bar editor being edited, while it raises its events.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get; internal set; }
        public BarAndDockingController Controller { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        private DevExpress.XtraEditors.Repository.RepositoryItemCollection _repositoryItems;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); set => _repositoryItems = value; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }

        /// <summary>Closes the open drop-downs and menus of the manager's bars.</summary>
        public void CloseMenus()
        {
            foreach (Bar bar in Bars)
            {
                if (!bar.HasStrip)
                    continue;
                foreach (ToolStripItem item in bar.Strip.Items)
                    (item as ToolStripDropDownItem)?.HideDropDown();
            }
        }

        /// <summary>The look controller in force (the shared default when none is set).</summary>
        public BarAndDockingController GetController() => Controller ?? BarAndDockingController.Default;

        /// <summary>Puts each visible bar's tool strip into the dock control of its side, in row order, and sizes the
        /// dock controls to them. Nothing happens before the dock controls exist on screen.</summary>
        internal void LayoutBars()
        {
            if (!DockControls.Any(d => d.Created))
                return;
            foreach (Bar bar in Bars)
            {
                BarDockControl target = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl : DockControls.FirstOrDefault(d => !(d is StandaloneBarDockControl) && d.BarDockStyle == bar.DockStyle);
                if (target == null)
                    continue;
                ToolStrip strip = bar.Strip;
                if (strip.Parent != target)
                {
                    strip.Dock = target.BarDockStyle == BarDockStyle.Left ? DockStyle.Left : target.BarDockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                    if (bar.DockStyle == BarDockStyle.Bottom && strip is StatusStrip)
                        strip.Dock = DockStyle.Bottom;
                    target.Controls.Add(strip);
                    // Later rows go below earlier ones: a docked control added last is placed first.
                    strip.BringToFront();
                }
                strip.Visible = bar.Visible;
            }
            foreach (BarDockControl dock in DockControls)
                dock.FitToBars();
        }
    }

}

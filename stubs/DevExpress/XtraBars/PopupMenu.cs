// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>A context menu of bar items, shown as a Windows Forms context menu strip.</summary>
    public class PopupMenu : PopupMenuBase, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private ContextMenuStrip _strip;

        public PopupMenu() { }
        public PopupMenu(System.ComponentModel.IContainer container) { container?.Add(this); }
        public PopupMenu(BarManager manager) { Manager = manager; }
        private LinksInfo _linksPersistInfo;
        public LinksInfo LinksPersistInfo { get => _linksPersistInfo ??= new LinksInfo(); set => _linksPersistInfo = value; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public event System.ComponentModel.CancelEventHandler BeforePopup;
        public event EventHandler CloseUp;

        /// <summary>Adds an item to the menu.</summary>
        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));

        /// <summary>Shows the menu at the screen point.</summary>
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            System.ComponentModel.CancelEventArgs before = new System.ComponentModel.CancelEventArgs();
            BeforePopup?.Invoke(this, before);
            if (before.Cancel)
                return;
            if (_strip == null)
            {
                _strip = new ContextMenuStrip();
                _strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            LinksInfo.Fill(_strip.Items, LinksPersistInfo, true);
            _strip.Show(screenPoint);
        }

        public void ShowPopup(Point screenPoint) => ShowPopup(Manager, screenPoint);

        public void HidePopup() => _strip?.Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _strip?.Dispose();
            base.Dispose(disposing);
        }
    }

}

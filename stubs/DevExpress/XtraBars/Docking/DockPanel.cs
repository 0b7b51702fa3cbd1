// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    public class DockPanel : Panel
    {
        private DockingStyle _dock = DockingStyle.Float;

        /// <summary>The side of its container the panel docks to (Float: not docked).</summary>
        public new DockingStyle Dock
        {
            get => _dock;
            set
            {
                _dock = value;
                switch (value)
                {
                    case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                    case DockingStyle.Left: base.Dock = DockStyle.Left; break;
                    case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                    case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                    default: base.Dock = DockStyle.None; break;
                }
            }
        }

        public DockVisibility Visibility { get; set; }
        public DockPanel() { }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public Guid ID { get; set; }
        private DockPanelOptions _options;
        public DockPanelOptions Options { get => _options ??= new DockPanelOptions(); set => _options = value; }
        public Size OriginalSize { get; set; }
        public int SavedIndex { get; set; }
        public DockPanel ActiveChild { get; set; }
        public bool Tabbed { get; set; }
        public DockPanel ParentPanel { get; set; }
        public void HideImmediately() { }
        public void Close() { }
        public DockingStyle SavedDock { get; set; }
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public object FloatForm { get; set; }
    }

    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; }
        public bool AllowDockFill { get; set; }
        public bool AllowDockLeft { get; set; }
        public bool AllowDockRight { get; set; }
        public bool AllowDockTop { get; set; }
        public bool ShowMaximizeButton { get; set; }
        public bool AllowFloating { get; set; }
        public bool FloatOnDblClick { get; set; }
        public bool AllowDockAsTabbedDocument { get; set; }
    }

}

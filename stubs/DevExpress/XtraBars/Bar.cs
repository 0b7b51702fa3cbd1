// Stand-in for DevExpress (DevExpress.XtraBars): a bar shown as a Windows Forms tool strip (menu strip for the main
// menu, status strip for the status bar).

namespace DevExpress.XtraBars
{
    /// <summary>A toolbar, main menu or status bar of a <see cref="BarManager"/>: its links become the items of a
    /// tool strip placed in the manager's dock control of its side (or its standalone dock control).</summary>
    public class Bar
    {
        private LinksInfo _linksPersistInfo;
        private bool _visible = true;
        private ToolStrip _strip;

        public Bar() { }
        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        /// <summary>The manager whose bars hold this bar.</summary>
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public Point FloatLocation { get; set; }

        public LinksInfo LinksPersistInfo
        {
            get
            {
                if (_linksPersistInfo == null)
                {
                    _linksPersistInfo = new LinksInfo();
                    _linksPersistInfo.Changed += (s, e) => RebuildItems();
                }
                return _linksPersistInfo;
            }
        }

        private BarOptionsBar _optionsBar;
        public BarOptionsBar OptionsBar { get => _optionsBar ??= new BarOptionsBar(); set => _optionsBar = value; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int BarItemHorzIndent { get; set; }
        public int BarItemVertIndent { get; set; }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                if (_strip != null)
                    _strip.Visible = value;
                Manager?.LayoutBars();
            }
        }

        public Size FloatSize { get; set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        /// <summary>Adds an item to the bar.</summary>
        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));

        private bool IsMainMenu => Manager != null && Manager.MainMenu == this;
        private bool IsStatusBar => Manager != null && Manager.StatusBar == this;

        /// <summary>The tool strip showing the bar (made on first use).</summary>
        internal ToolStrip Strip
        {
            get
            {
                if (_strip == null)
                {
                    _strip = IsMainMenu ? new MenuStrip() : IsStatusBar ? new StatusStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    _strip.Text = Text;
                    _strip.Visible = _visible;
                    if (!(_strip is StatusStrip))
                        _strip.Padding = new Padding(BarItemHorzIndent, BarItemVertIndent, BarItemHorzIndent, BarItemVertIndent);
                    LinksInfo.Fill(_strip.Items, LinksPersistInfo, IsMainMenu);
                }
                return _strip;
            }
        }

        internal bool HasStrip => _strip != null;

        /// <summary>Makes the strip's items anew from the links.</summary>
        internal void RebuildItems()
        {
            if (_strip != null)
                LinksInfo.Fill(_strip.Items, LinksPersistInfo, IsMainMenu);
        }
    }

    public class BarOptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
    }

}

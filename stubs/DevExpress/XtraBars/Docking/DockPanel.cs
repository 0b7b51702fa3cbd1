// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    /// <summary>A panel docked to a side of its form, with a caption bar whose button closes it (through the dock
    /// manager's ClosingPanel). Hidden panels are not shown; an auto-hidden panel shrinks to its caption bar, which a
    /// click opens and closes again. A panel docked to a side has an edge on its inner side that the user drags to
    /// size it; the drag's end raises the dock manager's EndSizing.</summary>
    public class DockPanel : Panel
    {
        private DockingStyle _dock = DockingStyle.Float;
        private DockVisibility _visibility = DockVisibility.Visible;
        private readonly Panel _header;
        private readonly Label _caption;
        private Size _expandedSize;
        private bool _autoHideOpen;
        private DockPanel _activeChild;
        private bool _tabbed;
        private ToolStrip _tabs;
        private const int SizingEdge = 4;
        private Point _sizingFrom;
        private Size _sizingStartSize;
        private bool _sizing;

        public DockPanel()
        {
            _header = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
            _caption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText };
            Button close = new Button { Dock = DockStyle.Right, Width = 20, Text = "x", FlatStyle = FlatStyle.Flat, TabStop = false };
            close.Click += (s, e) => Close();
            _caption.Click += (s, e) => ToggleAutoHide();
            _header.Controls.Add(_caption);
            _header.Controls.Add(close);
            Controls.Add(_header);
        }

        /// <summary>The dock manager the panel belongs to.</summary>
        public DockManager DockManager { get; internal set; }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                if (_caption != null)
                    _caption.Text = value;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // As in DevExpress, the panel's control container fills it, and a control added to the
            // panel itself goes into that container.
            if (e.Control is ControlContainer)
                e.Control.Dock = DockStyle.Fill;
            else if (e.Control is DockPanel panel)
            {
                panel.TextChanged += (s, a) => UpdateTabs();
                UpdateTabs();
            }
            else if (e.Control != _header && e.Control != _tabs && !(e.Control is DockPanel) && Controls.OfType<ControlContainer>().FirstOrDefault() is ControlContainer container)
            {
                container.Controls.Add(e.Control);
                return;
            }
            // The caption bar is laid out first, above the panel's content.
            if (_header != null && e.Control != _header)
            {
                _tabs?.SendToBack();
                _header.SendToBack();
            }
        }

        private void ToggleAutoHide()
        {
            if (_visibility != DockVisibility.AutoHide)
                return;
            _autoHideOpen = !_autoHideOpen;
            ApplyVisibility();
        }

        private void ApplyVisibility()
        {
            base.Visible = _visibility != DockVisibility.Hidden;
            bool collapsed = _visibility == DockVisibility.AutoHide && !_autoHideOpen;
            if (collapsed)
            {
                if (_expandedSize.IsEmpty)
                    _expandedSize = Size;
                if (base.Dock == DockStyle.Left || base.Dock == DockStyle.Right)
                    Width = _header.Height + 4;
                else
                    Height = _header.Height;
            }
            else if (!_expandedSize.IsEmpty)
            {
                Size = _expandedSize;
                _expandedSize = Size.Empty;
            }
        }

        /// <summary>The side of its container the panel docks to (Float: not docked).</summary>
        public new DockingStyle Dock
        {
            get => _dock;
            set
            {
                if (_dock != DockingStyle.Float && _dock != value)
                    SavedDock = _dock;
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
                // The sizing edge is the strip along the side that faces the rest of the form.
                Padding = value switch
                {
                    DockingStyle.Left => new Padding(0, 0, SizingEdge, 0),
                    DockingStyle.Right => new Padding(SizingEdge, 0, 0, 0),
                    DockingStyle.Top => new Padding(0, 0, 0, SizingEdge),
                    DockingStyle.Bottom => new Padding(0, SizingEdge, 0, 0),
                    _ => Padding.Empty
                };
            }
        }

        private bool OnSizingEdge(Point location) => _dock switch
        {
            DockingStyle.Left => location.X >= Width - SizingEdge,
            DockingStyle.Right => location.X < SizingEdge,
            DockingStyle.Top => location.Y >= Height - SizingEdge,
            DockingStyle.Bottom => location.Y < SizingEdge,
            _ => false
        };

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A collapsed auto-hidden panel is not sized.
            if (e.Button != MouseButtons.Left || !OnSizingEdge(e.Location) || (_visibility == DockVisibility.AutoHide && !_autoHideOpen))
                return;
            _sizing = true;
            _sizingFrom = PointToScreen(e.Location);
            _sizingStartSize = Size;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool onEdge = _sizing || OnSizingEdge(e.Location);
            Cursor = !onEdge ? Cursors.Default : _dock == DockingStyle.Left || _dock == DockingStyle.Right ? Cursors.SizeWE : Cursors.SizeNS;
            if (!_sizing)
                return;
            Point at = PointToScreen(e.Location);
            int dx = at.X - _sizingFrom.X, dy = at.Y - _sizingFrom.Y;
            int min = _header.Height + SizingEdge;
            // The panel stays inside its container, whose other panels and content keep room of the same minimum.
            Control[] others = Parent == null ? new Control[0] : Parent.Controls.Cast<Control>().Where(c => c != this && c.Visible).ToArray();
            int maxWidth = Parent == null ? int.MaxValue : Parent.DisplayRectangle.Width - others.Where(c => c.Dock == DockStyle.Left || c.Dock == DockStyle.Right).Sum(c => c.Width) - min;
            int maxHeight = Parent == null ? int.MaxValue : Parent.DisplayRectangle.Height - others.Where(c => c.Dock == DockStyle.Top || c.Dock == DockStyle.Bottom).Sum(c => c.Height) - min;
            switch (_dock)
            {
                case DockingStyle.Left: Width = Math.Max(min, Math.Min(maxWidth, _sizingStartSize.Width + dx)); break;
                case DockingStyle.Right: Width = Math.Max(min, Math.Min(maxWidth, _sizingStartSize.Width - dx)); break;
                case DockingStyle.Top: Height = Math.Max(min, Math.Min(maxHeight, _sizingStartSize.Height + dy)); break;
                case DockingStyle.Bottom: Height = Math.Max(min, Math.Min(maxHeight, _sizingStartSize.Height - dy)); break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_sizing)
                return;
            _sizing = false;
            DockManager?.RaiseEndSizing();
        }

        public DockVisibility Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility == value)
                    return;
                // As in DevExpress, a hidden panel keeps the side it was docked to, where it is docked again when shown.
                if (value == DockVisibility.Hidden && _dock != DockingStyle.Float)
                    SavedDock = _dock;
                _visibility = value;
                _autoHideOpen = false;
                ApplyVisibility();
                DockManager?.RaiseVisibilityChanged(this);
            }
        }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public Guid ID { get; set; }
        private DockPanelOptions _options;
        public DockPanelOptions Options { get => _options ??= new DockPanelOptions(); set => _options = value; }
        public Size OriginalSize { get; set; }
        public int SavedIndex { get; set; }

        /// <summary>The panel of a tabbed container shown in front of its other panels.</summary>
        public DockPanel ActiveChild
        {
            get => _activeChild;
            set
            {
                _activeChild = value;
                value?.BringToFront();
                UpdateTabs();
            }
        }

        /// <summary>Whether the panels in this container are tabs (a tab for each at its foot brings it to the front).</summary>
        public bool Tabbed
        {
            get => _tabbed;
            set
            {
                _tabbed = value;
                UpdateTabs();
            }
        }

        private void UpdateTabs()
        {
            if (!_tabbed)
            {
                _tabs?.Dispose();
                _tabs = null;
                return;
            }
            if (_tabs == null)
            {
                _tabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
                Controls.Add(_tabs);
            }
            _tabs.Items.Clear();
            foreach (DockPanel panel in Controls.OfType<DockPanel>().OrderBy(p => p.TabIndex))
            {
                DockPanel tab = panel;
                ToolStripButton button = new ToolStripButton(panel.Text) { Checked = panel == _activeChild };
                button.Click += (s, e) => ActiveChild = tab;
                _tabs.Items.Add(button);
            }
        }
        private DockPanel _parentPanel;
        /// <summary>The container panel the panel is a tab or a part of (its parent dock panel when none was set).</summary>
        public DockPanel ParentPanel { get => _parentPanel ?? Parent as DockPanel; set => _parentPanel = value; }
        public void HideImmediately() { }
        /// <summary>As a click on the close button: the dock manager's ClosingPanel handlers may cancel; otherwise the panel is hidden.</summary>
        public void Close()
        {
            if (DockManager != null && !DockManager.RaiseClosingPanel(this))
                return;
            Visibility = DockVisibility.Hidden;
            DockManager?.RaiseClosedPanel(this);
        }

        /// <summary>The size the panel has when shown: an auto-hidden panel's size while open.</summary>
        internal Size ShownSize => _expandedSize.IsEmpty ? Size : _expandedSize;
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

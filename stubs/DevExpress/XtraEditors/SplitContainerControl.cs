// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>Two panels with a movable splitter between them: a <see cref="SplitContainer"/> inside.</summary>
    public class SplitContainerControl : BaseControl, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill };
        private bool _horizontal = true;
        private int _splitterPosition = 100;
        private SplitFixedPanel _fixedPanel = SplitFixedPanel.Panel1;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            _split.Panel1.Controls.Add(Panel1);
            _split.Panel2.Controls.Add(Panel2);
            _split.SplitterMoved += (s, e) =>
            {
                _splitterPosition = _split.SplitterDistance;
                SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
            };
            Controls.Add(_split);
            Size = new Size(400, 300);
            ApplySettings();
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        /// <summary>
        /// ShowSplitGlyph is only stored and never read in this stub, so no glyph is drawn on the
        /// splitter, unlike DevExpress, which shows one on the splitter when it is set to True.
        /// </summary>
        public DevExpress.Utils.DefaultBoolean ShowSplitGlyph { get; set; }
        public event EventHandler SplitterPositionChanged;

        /// <summary>True: the panels sit side by side; false: one above the other.</summary>
        public bool Horizontal { get => _horizontal; set { _horizontal = value; ApplySettings(); } }
        public int SplitterPosition { get => _splitterPosition; set { _splitterPosition = value; ApplySettings(); } }
        public SplitFixedPanel FixedPanel { get => _fixedPanel; set { _fixedPanel = value; ApplySettings(); } }

        public SplitPanelVisibility PanelVisibility
        {
            get => _split.Panel1Collapsed ? SplitPanelVisibility.Panel2 : _split.Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both;
            set
            {
                _split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                _split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        private void ApplySettings()
        {
            _split.Orientation = _horizontal ? Orientation.Vertical : Orientation.Horizontal;
            _split.FixedPanel = _fixedPanel == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : _fixedPanel == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
            int size = _horizontal ? _split.Width : _split.Height;
            int distance = _fixedPanel == SplitFixedPanel.Panel2 ? size - _splitterPosition - _split.SplitterWidth : _splitterPosition;
            if (distance > 0 && distance < size - _split.SplitterWidth)
                _split.SplitterDistance = distance;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Also after a resize made while layout was suspended, when the position did not fit yet.
            ApplySettings();
        }
    }

    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2
    }
}

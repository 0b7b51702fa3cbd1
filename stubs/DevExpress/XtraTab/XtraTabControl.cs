// Stand-in for DevExpress (DevExpress.XtraTab): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTab
{
    /// <summary>Tab control: pages that can be hidden, the selected page and its changed event, headers that can be
    /// hidden, and a close button (the middle mouse button on a header, or Ctrl+F4) when close buttons are shown.</summary>
    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Empty in this stub, unlike DevExpress, where these calls bracket designer initialization
        /// and hold back layout until EndInit.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        private DevExpress.Utils.DefaultBoolean _showTabHeader = DevExpress.Utils.DefaultBoolean.Default;
        private TabHeaderLocation _headerLocation = TabHeaderLocation.Top;
        private Size _shownItemSize;
        private XtraTabPage _lastSelected;

        public XtraTabControl() { }

        /// <summary>False hides the page headers (only the selected page shows).</summary>
        public DevExpress.Utils.DefaultBoolean ShowTabHeader
        {
            get => _showTabHeader;
            set
            {
                if (_showTabHeader == value)
                    return;
                bool hide = value == DevExpress.Utils.DefaultBoolean.False;
                bool wasHidden = _showTabHeader == DevExpress.Utils.DefaultBoolean.False;
                _showTabHeader = value;
                if (hide && !wasHidden)
                {
                    _shownItemSize = ItemSize;
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
                else if (!hide && wasHidden)
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                    ItemSize = _shownItemSize;
                }
            }
        }

        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public TabButtons HeaderButtons { get; set; }

        /// <summary>The selected page.</summary>
        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        /// <summary>Raised after another page was selected.</summary>
        public event TabPageChangedEventHandler SelectedPageChanged;
        /// <summary>Raised when the user closes a page (middle click on its header, or Ctrl+F4).</summary>
        public event EventHandler CloseButtonClick;

        /// <summary>
        /// BorderStyle, BorderStylePage, AppearancePage, Images and HeaderAutoFill are only stored,
        /// and this stub draws the same whatever they hold. In DevExpress they set the borders, the
        /// page look, the header images and header stretching.
        /// </summary>
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        private PageAppearance _appearancePage;
        public PageAppearance AppearancePage { get => _appearancePage ??= new PageAppearance(); set => _appearancePage = value; }
        public DevExpress.Utils.ImageCollection Images { get; set; }

        public TabHeaderLocation HeaderLocation
        {
            get => _headerLocation;
            set
            {
                _headerLocation = value;
                Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
            }
        }

        public DevExpress.Utils.DefaultBoolean HeaderAutoFill { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTabPage;
            if (page == _lastSelected)
                return;
            XtraTabPage previous = _lastSelected;
            _lastSelected = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            // A disabled page cannot be selected.
            if (e.TabPage is XtraTabPage page && !page.PageEnabled)
                e.Cancel = true;
            base.OnSelecting(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page)
                page.OwnerTabControl = this;
            if (_lastSelected == null)
                _lastSelected = SelectedTabPage;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Middle || !ShowsCloseButtons)
                return;
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location))
                {
                    SelectedIndex = i;
                    CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs(TabPages[i]));
                    return;
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.F4) && ShowsCloseButtons && SelectedTab != null)
            {
                CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs(SelectedTab));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// This stub never draws a close button, unlike DevExpress, which draws it on the headers.
        /// When these settings ask for one, a middle click on a header or Ctrl+F4 raises
        /// CloseButtonClick instead.
        /// </summary>
        private bool ShowsCloseButtons => ClosePageButtonShowMode != ClosePageButtonShowMode.Default || HeaderButtons == TabButtons.Close;
    }

    /// <summary>The page whose close button was clicked.</summary>
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(TabPage page) { Page = page; }
        public TabPage Page { get; }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

}

// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): a ribbon shown as Windows Forms tabs of button groups.

using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>A ribbon: each visible page is a tab, each visible group of it a captioned box holding a tool strip of
    /// the group's items. <see cref="MergeRibbon"/> shows another ribbon's pages, with those merged into it in turn,
    /// after this ribbon's own (a page with the same caption as one of ours adds its groups to ours, a group with the
    /// same caption as one there its items, and items marked to be removed on merging are left out) until
    /// <see cref="UnMergeRibbon"/>.</summary>
    public class RibbonControl : Control, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() => Rebuild();

        private readonly TabControl _tabs;
        private readonly List<ToolStrip> _groupStrips = new List<ToolStrip>();
        private RibbonPageCollection _pages;
        private RibbonControl _merged;
        private RibbonControl _mergeOwner;
        private RibbonPage _selectedPage;
        private bool _rebuilding;
        /// <summary>The items each shown group shows, with whether each starts a sub-group (set by <see cref="ShownPages"/>).</summary>
        private readonly Dictionary<RibbonPageGroup, List<KeyValuePair<BarItem, bool>>> _shownLinks = new Dictionary<RibbonPageGroup, List<KeyValuePair<BarItem, bool>>>();

        public RibbonControl()
        {
            _tabs = new TabControl { Dock = DockStyle.Fill };
            _tabs.SelectedIndexChanged += (s, e) =>
            {
                if (_rebuilding)
                    return;
                _selectedPage = _tabs.SelectedTab?.Tag as RibbonPage;
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
            Controls.Add(_tabs);
            Dock = DockStyle.Top;
            Height = 130;
            Manager = new BarManager();
        }

        /// <summary>The manager holding the ribbon's items.</summary>
        public BarManager Manager { get; }
        private RibbonBarItems _items;
        public RibbonBarItems Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new RibbonBarItems();
                    _items.ItemAdded += item => item.Manager = Manager;
                }
                return _items;
            }
        }

        public System.ComponentModel.Component Images { get; set; }
        public System.ComponentModel.Component LargeImages { get; set; }
        private DevExpress.XtraBars.BarButtonItem _expandCollapseItem;
        public DevExpress.XtraBars.BarButtonItem ExpandCollapseItem { get => _expandCollapseItem ??= new DevExpress.XtraBars.BarButtonItem(); set => _expandCollapseItem = value; }
        public int MaxItemId { get; set; }
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }

        public RibbonPageCollection Pages
        {
            get
            {
                if (_pages == null)
                {
                    _pages = new RibbonPageCollection();
                    _pages.ItemAdded += page => page.Ribbon = this;
                    _pages.Changed += (s, e) => Rebuild();
                }
                return _pages;
            }
        }

        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowMoreCommandsButton { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        private RibbonControlToolbar _toolbar;
        public RibbonControlToolbar Toolbar { get => _toolbar ??= new RibbonControlToolbar(); set => _toolbar = value; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public Image ApplicationIcon { get; set; }
        private RibbonControlApplicationButtonImageOptions _applicationButtonImageOptions;
        public RibbonControlApplicationButtonImageOptions ApplicationButtonImageOptions { get => _applicationButtonImageOptions ??= new RibbonControlApplicationButtonImageOptions(); set => _applicationButtonImageOptions = value; }
        public string ApplicationButtonText { get; set; }
        public bool AutoSizeItems { get; set; }
        private DevExpress.XtraEditors.Repository.RepositoryItemCollection _repositoryItems;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); set => _repositoryItems = value; }
        public DevExpress.XtraBars.BarAndDockingController Controller { get; set; }
        private RibbonControlOptionsPageCategories _optionsPageCategories;
        public RibbonControlOptionsPageCategories OptionsPageCategories { get => _optionsPageCategories ??= new RibbonControlOptionsPageCategories(); set => _optionsPageCategories = value; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }

        /// <summary>The ribbon merged into this one (null when none).</summary>
        public RibbonControl MergedRibbon => _merged;

        public event EventHandler SelectedPageChanged;

        /// <summary>The selected page (of this ribbon or of the merged one).</summary>
        public RibbonPage SelectedPage
        {
            get => _selectedPage ?? _tabs.SelectedTab?.Tag as RibbonPage;
            set
            {
                _selectedPage = value;
                TabPage tab = _tabs.TabPages.Cast<TabPage>().FirstOrDefault(t => t.Tag == value || (t.Tag is RibbonPage p && value != null && p.Text == value.Text));
                if (tab != null)
                    _tabs.SelectedTab = tab;
            }
        }

        /// <summary>Shows the pages of <paramref name="ribbon"/> in this ribbon (the page it shows first is selected).</summary>
        public void MergeRibbon(RibbonControl ribbon)
        {
            if (ribbon == null || ribbon == this)
                return;
            _merged = ribbon;
            ribbon._mergeOwner = this;
            Rebuild();
            RibbonPage first = ribbon.Pages.FirstOrDefault(p => p.Visible);
            if (first != null)
                SelectedPage = first;
        }

        /// <summary>Stops showing the merged ribbon's pages.</summary>
        public void UnMergeRibbon()
        {
            if (_merged == null)
                return;
            _merged._mergeOwner = null;
            _merged = null;
            Rebuild();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Rebuild();
        }

        /// <summary>Shows the pages again after a change of pages, groups or links (of this ribbon or, when merged,
        /// in the ribbon showing it), each page at its scroll position; a control outside the ribbon keeps the keyboard.</summary>
        internal void Rebuild()
        {
            if (_mergeOwner != null)
                _mergeOwner.Rebuild();
            if (!Created || _rebuilding)
                return;
            _rebuilding = true;
            try
            {
                RibbonPage selected = SelectedPage;
                Control focused = FocusedOutside();
                Dictionary<RibbonPage, int> scrolled = new Dictionary<RibbonPage, int>();
                _tabs.SuspendLayout();
                foreach (ToolStrip strip in _groupStrips)
                {
                    foreach (ToolStripItem item in strip.Items.Cast<ToolStripItem>().ToList())
                        item.Dispose();
                }
                _groupStrips.Clear();
                foreach (TabPage old in _tabs.TabPages.Cast<TabPage>().ToList())
                {
                    scrolled[(RibbonPage)old.Tag] = ((ScrollableControl)old.Controls[0]).HorizontalScroll.Value;
                    _tabs.TabPages.Remove(old);
                    old.Dispose();
                }

                foreach (KeyValuePair<RibbonPage, List<RibbonPageGroup>> page in ShownPages())
                {
                    TabPage tab = new TabPage(page.Key.Text ?? string.Empty) { Tag = page.Key };
                    FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true, Padding = new Padding(2) };
                    foreach (RibbonPageGroup group in page.Value.Where(g => g.Visible))
                        flow.Controls.Add(CreateGroupBox(group));
                    tab.Controls.Add(flow);
                    _tabs.TabPages.Add(tab);
                }
                _tabs.ResumeLayout();
                _tabs.Visible = ShowPageHeadersMode != ShowPageHeadersMode.Hide || _tabs.TabCount > 0;
                if (selected != null)
                    SelectedPage = selected;
                foreach (TabPage tab in _tabs.TabPages)
                {
                    if (scrolled.TryGetValue((RibbonPage)tab.Tag, out int x))
                        ((ScrollableControl)tab.Controls[0]).HorizontalScroll.Value = x;
                }
                if (focused != null && !focused.Focused)
                    focused.Focus();
            }
            finally
            {
                _rebuilding = false;
            }
        }

        /// <summary>The control of this ribbon's window that holds the keyboard focus, when outside the ribbon.</summary>
        private Control FocusedOutside()
        {
            Control focused = FindForm();
            while (focused is ContainerControl container && container.ActiveControl != null)
                focused = container.ActiveControl;
            return focused != null && focused.Focused && !Contains(focused) ? focused : null;
        }

        /// <summary>Our pages, then the pages the merged ribbon shows (its own and those merged into it); a merged
        /// page named as one of ours adds its groups there, and a merged group named as a visible group of that page
        /// adds its items to it (the library's default merge of pages and groups). The merged ribbon's items marked
        /// <see cref="BarMenuMerge.Remove"/> are left out. Sets the items each group shows (<see cref="_shownLinks"/>).</summary>
        private List<KeyValuePair<RibbonPage, List<RibbonPageGroup>>> ShownPages()
        {
            List<KeyValuePair<RibbonPage, List<RibbonPageGroup>>> pages = new List<KeyValuePair<RibbonPage, List<RibbonPageGroup>>>();
            _shownLinks.Clear();
            foreach (RibbonPage page in Pages.Where(p => p.Visible))
            {
                pages.Add(new KeyValuePair<RibbonPage, List<RibbonPageGroup>>(page, page.Groups.ToList()));
                foreach (RibbonPageGroup group in page.Groups)
                    _shownLinks[group] = group.ItemLinks.Links.ToList();
            }
            if (_merged != null)
            {
                foreach (KeyValuePair<RibbonPage, List<RibbonPageGroup>> page in _merged.ShownPages())
                {
                    int same = pages.FindIndex(p => !string.IsNullOrEmpty(page.Key.Text) && p.Key.Text == page.Key.Text);
                    if (same < 0)
                    {
                        pages.Add(new KeyValuePair<RibbonPage, List<RibbonPageGroup>>(page.Key, new List<RibbonPageGroup>()));
                        same = pages.Count - 1;
                    }
                    foreach (RibbonPageGroup group in page.Value)
                    {
                        List<KeyValuePair<BarItem, bool>> links = _merged._shownLinks[group].Where(l => l.Key.MergeType != BarMenuMerge.Remove).ToList();
                        RibbonPageGroup joined = pages[same].Value.FirstOrDefault(g => group.Visible && g.Visible && !string.IsNullOrEmpty(group.Text) && g.Text == group.Text);
                        if (joined != null)
                            _shownLinks[joined].AddRange(links);
                        else
                        {
                            pages[same].Value.Add(group);
                            _shownLinks[group] = links;
                        }
                    }
                }
            }
            return pages;
        }

        private GroupBox CreateGroupBox(RibbonPageGroup group)
        {
            ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill, LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow, CanOverflow = false, BackColor = SystemColors.Control, RenderMode = ToolStripRenderMode.System };
            foreach (KeyValuePair<BarItem, bool> link in _shownLinks[group])
            {
                if (link.Value && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                ToolStripItem view = link.Key.CreateView(false);
                if (link.Key.RibbonStyle == RibbonItemStyles.Large || link.Key.RibbonStyle == RibbonItemStyles.All)
                    view.TextImageRelation = TextImageRelation.ImageAboveText;
                strip.Items.Add(view);
            }
            _groupStrips.Add(strip);
            GroupBox box = new GroupBox { Text = group.Text ?? string.Empty, Enabled = group.Enabled, Height = Math.Max(60, Height - 40), Margin = new Padding(2) };
            box.Controls.Add(strip);
            box.Width = Math.Max(strip.PreferredSize.Width + 12, TextRenderer.MeasureText(box.Text, box.Font).Width + 16);
            return box;
        }
    }

    public class RibbonControlApplicationButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class RibbonControlOptionsPageCategories
    {
        public RibbonPageCategoryAlignment Alignment { get; set; }
        public bool ShowCaptions { get; set; }
    }

    public class RibbonControlToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

}

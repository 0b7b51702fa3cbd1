// Stand-in for DevExpress (DevExpress.XtraBars): bar items shown as Windows Forms tool strip and menu items.

namespace DevExpress.XtraBars
{
    /// <summary>A command of bars, menus and ribbons. Each place that shows it gets its own tool strip item (made by
    /// <see cref="CreateToolStripItem"/>); a change of caption, state or visibility updates them all, and clicking any
    /// of them raises <see cref="ItemClick"/>.</summary>
    public class BarItem : System.ComponentModel.Component
    {
        private readonly List<ToolStripItem> _views = new List<ToolStripItem>();
        private string _caption;
        private bool _enabled = true;
        private BarItemVisibility _visibility = BarItemVisibility.Always;
        private string _hint;
        private DevExpress.Utils.SuperToolTip _superTip;
        private BarItemImageOptions _imageOptions;

        public BarItem() { }

        public BarItem(BarManager manager) : this()
        {
            manager?.Items.Add(this);
        }

        public BarItem(BarManager manager, string caption) : this(manager)
        {
            Caption = caption;
        }

        /// <summary>The manager whose items hold this item.</summary>
        public BarManager Manager { get; set; }
        public string Caption { get => _caption; set { _caption = value; UpdateViews(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Guid CategoryGuid { get; set; }
        public bool Enabled { get => _enabled; set { _enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; UpdateViews(); } }
        public string Hint { get => _hint; set { _hint = value; UpdateViews(); } }
        public DevExpress.Utils.SuperToolTip SuperTip { get => _superTip; set { _superTip = value; UpdateViews(); } }
        public BarItemImageOptions ImageOptions { get => _imageOptions ??= new BarItemImageOptions(); set => _imageOptions = value; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public BarMenuMerge MergeType { get; set; }
        public int MergeOrder { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public int ImageIndexDisabled { get; set; } = -1;
        public int LargeWidth { get; set; }

        /// <summary>The places the item is shown (its links), in the order they were made.</summary>
        public BarItemLinks Links { get; } = new BarItemLinks();

        public event ItemClickEventHandler ItemClick;

        /// <summary>Clicks the item, as the user does.</summary>
        public void PerformClick() => OnClick(null);

        /// <summary>Called when one of the item's tool strip items was clicked.</summary>
        protected virtual void OnClick(BarItemLink link) => RaiseItemClick(link);

        protected void RaiseItemClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        /// <summary>A new tool strip item showing this item (in a menu or drop-down when <paramref name="inMenu"/>).</summary>
        internal ToolStripItem CreateView(bool inMenu)
        {
            ToolStripItem view = CreateToolStripItem(inMenu);
            BarItemLink link = new BarItemLink(this, view);
            Links.Add(link);
            view.Tag = link;
            _views.Add(view);
            view.Disposed += (s, e) =>
            {
                _views.Remove(view);
                Links.Remove(link);
            };
            ApplyTo(view);
            return view;
        }

        /// <summary>Makes the tool strip item; derived items make their own kind.</summary>
        protected virtual ToolStripItem CreateToolStripItem(bool inMenu)
        {
            ToolStripItem view = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => OnClick(view.Tag as BarItemLink);
            return view;
        }

        /// <summary>Shows the item's caption, state, picture and tip on the tool strip item.</summary>
        protected virtual void ApplyTo(ToolStripItem view)
        {
            // A hosted editor's text is its value, not the caption.
            if (!(view is ToolStripControlHost))
                view.Text = Caption;
            view.Enabled = Enabled;
            view.Visible = Visibility == BarItemVisibility.Always || Visibility == BarItemVisibility.OnlyInRuntime;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            string tip = SuperTip?.GetText();
            view.ToolTipText = string.IsNullOrEmpty(tip) ? Hint : tip;
            Image image = ImageOptions.Image ?? ImageOptions.LargeImage;
            if (image != null)
                view.Image = image;
            if (!(view is ToolStripMenuItem) && !(view is ToolStripControlHost) && !(view is ToolStripLabel))
                view.DisplayStyle = PaintStyle == BarItemPaintStyle.Caption || view.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
        }

        /// <summary>Shows a change on every tool strip item of the item.</summary>
        protected void UpdateViews()
        {
            foreach (ToolStripItem view in _views.ToList())
                ApplyTo(view);
        }

        /// <summary>The tool strip items showing the item.</summary>
        internal IEnumerable<ToolStripItem> Views => _views;
    }

    /// <summary>One place an item is shown: the item and its tool strip item.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, ToolStripItem view)
        {
            Item = item;
            View = view;
        }

        public BarItem Item { get; }
        internal ToolStripItem View { get; }
        public string Caption => Item.Caption;
        public bool Visible => View.Visible;
    }

    public class BarItemLinks : System.Collections.ObjectModel.Collection<BarItemLink>
    {
    }

}

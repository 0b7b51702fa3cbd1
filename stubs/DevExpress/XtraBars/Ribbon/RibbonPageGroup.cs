// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>A captioned group of item links on a ribbon page.</summary>
    public class RibbonPageGroup : System.ComponentModel.Component
    {
        private string _text;
        private bool _visible = true;
        private bool _enabled = true;
        private RibbonPageGroupItemLinks _itemLinks;

        public RibbonPageGroup() { }
        public RibbonPageGroup(string text) { _text = text; }

        /// <summary>The page whose groups hold this group.</summary>
        public RibbonPage Page { get; internal set; }
        public DevExpress.Utils.DefaultBoolean CaptionButtonVisible { get; set; }

        public RibbonPageGroupItemLinks ItemLinks
        {
            get
            {
                if (_itemLinks == null)
                {
                    _itemLinks = new RibbonPageGroupItemLinks();
                    _itemLinks.Changed += (s, e) => Page?.Ribbon?.Rebuild();
                }
                return _itemLinks;
            }
        }

        public string Name { get; set; }
        public string Text { get => _text; set { if (_text == value) return; _text = value; Page?.Ribbon?.Rebuild(); } }
        public bool Visible { get => _visible; set { if (_visible == value) return; _visible = value; Page?.Ribbon?.Rebuild(); } }
        public bool Enabled { get => _enabled; set { if (_enabled == value) return; _enabled = value; Page?.Ribbon?.Rebuild(); } }
        public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
    }

    /// <summary>The item links of a group, each possibly starting a sub-group.</summary>
    public class RibbonPageGroupItemLinks : DevExpress.Utils.StandInCollection<object>
    {
        private readonly HashSet<object> _beginGroup = new HashSet<object>();

        public void Add(object item, bool beginGroup)
        {
            if (beginGroup)
                _beginGroup.Add(item);
            Add(item);
        }

        /// <summary>The linked items with whether each starts a sub-group.</summary>
        internal IEnumerable<KeyValuePair<BarItem, bool>> Links => this.OfType<BarItem>().Select(item => new KeyValuePair<BarItem, bool>(item, _beginGroup.Contains(item)));
    }

}

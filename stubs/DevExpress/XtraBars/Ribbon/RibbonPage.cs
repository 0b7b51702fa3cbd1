// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>A page of a ribbon: a tab of groups.</summary>
    public class RibbonPage : System.ComponentModel.Component
    {
        private RibbonPageGroupCollection _groups;
        private string _text;
        private bool _visible = true;

        public RibbonPage() { }
        public RibbonPage(string text) { _text = text; }

        /// <summary>The ribbon whose pages hold this page.</summary>
        public RibbonControl Ribbon { get; internal set; }

        public RibbonPageGroupCollection Groups
        {
            get
            {
                if (_groups == null)
                {
                    _groups = new RibbonPageGroupCollection();
                    _groups.ItemAdded += group => group.Page = this;
                    _groups.Changed += (s, e) => Ribbon?.Rebuild();
                }
                return _groups;
            }
        }

        public string Name { get; set; }
        public string Text { get => _text; set { if (_text == value) return; _text = value; Ribbon?.Rebuild(); } }
        public bool Visible { get => _visible; set { if (_visible == value) return; _visible = value; Ribbon?.Rebuild(); } }
        public object Tag { get; set; }
    }

}

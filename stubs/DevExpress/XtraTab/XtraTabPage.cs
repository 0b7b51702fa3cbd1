// Stand-in for DevExpress (DevExpress.XtraTab): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTab
{
    /// <summary>A tab page that can be hidden (taken out of its tab control and put back at its place) or disabled.</summary>
    public class XtraTabPage : TabPage
    {
        private DevExpress.Utils.AppearanceObject _appearance;
        private bool _pageVisible = true;
        private bool _pageEnabled = true;

        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public XtraTabPage() { }

        /// <summary>The tab control the page belongs to, also while it is hidden.</summary>
        internal XtraTabControl OwnerTabControl { get; set; }
        /// <summary>Where the page stood among its tab control's pages before it was hidden.</summary>
        private int _hiddenIndex = -1;

        public DevExpress.Utils.DefaultBoolean ShowCloseButton { get; set; }

        public bool PageVisible
        {
            get => _pageVisible;
            set
            {
                if (_pageVisible == value)
                    return;
                _pageVisible = value;
                XtraTabControl owner = OwnerTabControl ?? Parent as XtraTabControl;
                if (owner == null)
                    return;
                OwnerTabControl = owner;
                if (!value)
                {
                    _hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else if (!owner.TabPages.Contains(this))
                {
                    int index = _hiddenIndex < 0 || _hiddenIndex > owner.TabPages.Count ? owner.TabPages.Count : _hiddenIndex;
                    owner.TabPages.Insert(index, this);
                }
            }
        }

        /// <summary>False greys the page's content and keeps the page from being selected.</summary>
        public bool PageEnabled
        {
            get => _pageEnabled;
            set
            {
                _pageEnabled = value;
                foreach (Control control in Controls)
                    control.Enabled = value;
            }
        }

        private XtraTabPageImageOptions _imageOptions;
        public XtraTabPageImageOptions ImageOptions { get => _imageOptions ??= new XtraTabPageImageOptions(); set => _imageOptions = value; }
    }

    public class XtraTabPageImageOptions
    {
        public int ImageIndex { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraTab): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public XtraTabPage() { }
        public object ShowCloseButton { get; set; }
        public bool PageVisible { get; set; }
        public object PageEnabled { get; set; }
        private XtraTabPageImageOptions _imageOptions;
        public XtraTabPageImageOptions ImageOptions { get => _imageOptions ??= new XtraTabPageImageOptions(); set => _imageOptions = value; }
    }

    public class XtraTabPageImageOptions
    {
        public int ImageIndex { get; set; }
    }

}

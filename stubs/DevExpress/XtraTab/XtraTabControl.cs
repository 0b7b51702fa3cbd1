// Stand-in for DevExpress (DevExpress.XtraTab): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl
    {
        public object ShowTabHeader { get; set; }
        public XtraTabControl() { }
        public object ClosePageButtonShowMode { get; set; }
        public object HeaderButtons { get; set; }
        public XtraTabPage SelectedTabPage { get; set; }
        public event EventHandler CloseButtonClick;
        public object BorderStyle { get; set; }
        public object BorderStylePage { get; set; }
        private PageAppearance _appearancePage;
        public PageAppearance AppearancePage { get => _appearancePage ??= new PageAppearance(); set => _appearancePage = value; }
        public DevExpress.Utils.ImageCollection Images { get; set; }
        public object HeaderLocation { get; set; }
        public object HeaderAutoFill { get; set; }
    }

}

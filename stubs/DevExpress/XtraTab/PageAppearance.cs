// Stand-in for DevExpress (DevExpress.XtraTab): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        private DevExpress.Utils.AppearanceObject _header;
        public DevExpress.Utils.AppearanceObject Header { get => _header ??= new DevExpress.Utils.AppearanceObject(); set => _header = value; }
        private DevExpress.Utils.AppearanceObject _pageClient;
        public DevExpress.Utils.AppearanceObject PageClient { get => _pageClient ??= new DevExpress.Utils.AppearanceObject(); set => _pageClient = value; }
    }

}

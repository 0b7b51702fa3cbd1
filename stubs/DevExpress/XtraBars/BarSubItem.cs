// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItem() { }
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        private LinksInfo _linksPersistInfo;
        public LinksInfo LinksPersistInfo { get => _linksPersistInfo ??= new LinksInfo(); set => _linksPersistInfo = value; }
        private BarItemImageOptions _imageOptions;
        public BarItemImageOptions ImageOptions { get => _imageOptions ??= new BarItemImageOptions(); set => _imageOptions = value; }
        public object PaintStyle { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }
        public string Caption { get; set; }
        public int Id { get; set; }
        private BarItemImageOptions _imageOptions;
        public BarItemImageOptions ImageOptions { get => _imageOptions ??= new BarItemImageOptions(); set => _imageOptions = value; }
        public string Name { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public object PaintStyle { get; set; }
        public int ImageIndex { get; set; }
        public int MergeOrder { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public object MergeType { get; set; }
        public int LargeImageIndex { get; set; }
        public object Alignment { get; set; }
        public int ImageIndexDisabled { get; set; }
        public PopupControlContainer DropDownControl { get; set; }
        public DevExpress.Utils.SuperToolTip DropDownSuperTip { get; set; }
        public string Hint { get; set; }
        public int LargeWidth { get; set; }
        public Guid CategoryGuid { get; set; }
        private BarButtonItemLinks _links;
        public BarButtonItemLinks Links { get => _links ??= new BarButtonItemLinks(); set => _links = value; }
        public BarButtonItem(object p0, string p1) { }
    }

    public class BarButtonItemLinks : System.Collections.ObjectModel.Collection<object>
    {

    }

}

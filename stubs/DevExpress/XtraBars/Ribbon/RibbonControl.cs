// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Control, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RibbonControl() { }
        public System.ComponentModel.Component Images { get; set; }
        private DevExpress.XtraBars.BarButtonItem _expandCollapseItem;
        public DevExpress.XtraBars.BarButtonItem ExpandCollapseItem { get => _expandCollapseItem ??= new DevExpress.XtraBars.BarButtonItem(); set => _expandCollapseItem = value; }
        private DevExpress.XtraBars.RibbonBarItems _items;
        public DevExpress.XtraBars.RibbonBarItems Items { get => _items ??= new DevExpress.XtraBars.RibbonBarItems(); set => _items = value; }
        public System.ComponentModel.Component LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public object MdiMergeStyle { get; set; }
        private RibbonPageCollection _pages;
        public RibbonPageCollection Pages { get => _pages ??= new RibbonPageCollection(); set => _pages = value; }
        public object RibbonStyle { get; set; }
        public object ShowExpandCollapseButton { get; set; }
        public object ShowMoreCommandsButton { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        private RibbonControlToolbar _toolbar;
        public RibbonControlToolbar Toolbar { get => _toolbar ??= new RibbonControlToolbar(); set => _toolbar = value; }
        public object ToolbarLocation { get; set; }
        public void UnMergeRibbon() { }
        public void MergeRibbon(RibbonControl p0) { }
        public object ApplicationIcon { get; set; }
        public RibbonPage SelectedPage { get; set; }
        private RibbonControlApplicationButtonImageOptions _applicationButtonImageOptions;
        public RibbonControlApplicationButtonImageOptions ApplicationButtonImageOptions { get => _applicationButtonImageOptions ??= new RibbonControlApplicationButtonImageOptions(); set => _applicationButtonImageOptions = value; }
        public object ApplicationButtonText { get; set; }
        public bool AutoSizeItems { get; set; }
        private DevExpress.XtraEditors.Repository.RepositoryItemCollection _repositoryItems;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get => _repositoryItems ??= new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); set => _repositoryItems = value; }
        public DevExpress.XtraBars.BarAndDockingController Controller { get; set; }
        private RibbonControlOptionsPageCategories _optionsPageCategories;
        public RibbonControlOptionsPageCategories OptionsPageCategories { get => _optionsPageCategories ??= new RibbonControlOptionsPageCategories(); set => _optionsPageCategories = value; }
        public object ShowPageHeadersMode { get; set; }
        public object Manager { get; set; }
        public object ShowApplicationButton { get; set; }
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

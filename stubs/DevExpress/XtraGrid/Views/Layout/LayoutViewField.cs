// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Layout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutViewField : DevExpress.XtraLayout.LayoutControlItem
    {
        public LayoutViewField() { }
        public int EditorPreferredWidth { get; set; }
        private LayoutViewFieldImageOptions _imageOptions;
        public LayoutViewFieldImageOptions ImageOptions { get => _imageOptions ??= new LayoutViewFieldImageOptions(); set => _imageOptions = value; }
    }

    public class LayoutViewFieldImageOptions
    {
        public Image Image { get; set; }
    }

}

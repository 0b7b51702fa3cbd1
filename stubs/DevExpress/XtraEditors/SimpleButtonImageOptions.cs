// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class SimpleButtonImageOptions
    {
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public Image Image { get; set; }
        public ImageList ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
    }
}

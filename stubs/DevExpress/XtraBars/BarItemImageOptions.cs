// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarItemImageOptions
    {
        public int ImageIndex { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public int LargeImageIndex { get; set; }
        public int DisabledImageIndex { get; set; }
    }

}

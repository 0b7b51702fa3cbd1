// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class Palette
    {
        public Palette() { }
        public Palette(string p0, object p1, PaletteEntry[] p2) { }
    }

}

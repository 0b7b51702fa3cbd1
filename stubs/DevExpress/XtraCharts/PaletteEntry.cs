// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class PaletteEntry
    {
        public PaletteEntry() { }
        public PaletteEntry(Color p0, Color p1) { }
    }

}

// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public enum AxisAlignment
    {
        Far
    }

    public enum DashStyle
    {
        Dot
    }

    public enum FillMode
    {
        Solid
    }

    public enum LegendAlignmentHorizontal
    {
        Right
    }

    public enum LegendDirection
    {
        LeftToRight
    }

    public enum PaletteScaleMode
    {
        Repeat
    }

    public enum ScaleType
    {
        DateTime
    }

}

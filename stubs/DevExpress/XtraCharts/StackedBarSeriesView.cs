// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class StackedBarSeriesView : SeriesViewBase
    {
        public StackedBarSeriesView() { }
        public string AxisYName { get; set; }
        public Color Color { get; set; }
        private StackedBarSeriesViewFillStyle _fillStyle;
        public StackedBarSeriesViewFillStyle FillStyle { get => _fillStyle ??= new StackedBarSeriesViewFillStyle(); set => _fillStyle = value; }
        public string PaneName { get; set; }
    }

    public class StackedBarSeriesViewFillStyle
    {
        public FillMode FillMode { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// The stub chart draws series with this view as black lines, not stacked bars.
    /// </summary>
    public class StackedBarSeriesView : SeriesViewBase, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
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

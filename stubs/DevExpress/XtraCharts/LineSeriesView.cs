// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class LineSeriesView : SeriesViewBase, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public object AxisY { get; set; }
        public LineSeriesView() { }
        public Color Color { get; set; }
        public object MarkerVisibility { get; set; }
        public string AxisYName { get; set; }
        private LineSeriesViewLineStyle _lineStyle;
        /// <summary>
        /// The stub chart draws every line solid, ignoring DashStyle, unlike DevExpress.
        /// </summary>
        public LineSeriesViewLineStyle LineStyle { get => _lineStyle ??= new LineSeriesViewLineStyle(); set => _lineStyle = value; }
    }

    public class LineSeriesViewLineStyle
    {
        public DashStyle DashStyle { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.
// The chart draws each visible series bound to a data table as a plain line over its rows, each
// series scaled to its own range; axes, panes, labels and legends are not drawn.

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public XYDiagram Diagram { get; set; }
        private SeriesCollection _series;
        public SeriesCollection Series { get => _series ??= new SeriesCollection(); set => _series = value; }
        private System.Data.DataTable _dataSource;
        public System.Data.DataTable DataSource { get => _dataSource; set { _dataSource = value; Invalidate(); } }
        public ChartControl() { DoubleBuffered = true; BackColor = System.Drawing.Color.White; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every series is drawn as a line whatever its View, so bar views also show as lines,
            // unlike DevExpress; only ValueDataMembers[0] is read, and rows are spaced evenly, so
            // ArgumentDataMember and Points are ignored.
            foreach (Series series in Series.OfType<Series>().Where(s => s.Visible && s.ValueDataMembers.Count > 0))
            {
                var table = series.DataSource as System.Data.DataTable ?? DataSource;
                if (table == null || !table.Columns.Contains(series.ValueDataMembers[0]) || table.Rows.Count < 2) continue;
                double[] values = table.Rows.Cast<System.Data.DataRow>().Select(r => r[series.ValueDataMembers[0]] is System.IConvertible c && !(r[series.ValueDataMembers[0]] is System.DBNull) ? c.ToDouble(null) : double.NaN).ToArray();
                double min = values.Where(v => !double.IsNaN(v)).DefaultIfEmpty(0).Min(), max = values.Where(v => !double.IsNaN(v)).DefaultIfEmpty(0).Max();
                var points = values.Select((v, i) => new System.Drawing.PointF(10 + i * (Width - 20f) / (values.Length - 1),
                    Height - 10 - (float)((double.IsNaN(v) ? min : v) - min) / (float)(max > min ? max - min : 1) * (Height - 20f))).ToArray();
                // An empty colour, or a view that is not a LineSeriesView, gives black here, where
                // DevExpress takes a palette colour.
                var color = (series.View as LineSeriesView)?.Color ?? System.Drawing.Color.Black;
                using (var pen = new System.Drawing.Pen(color.IsEmpty ? System.Drawing.Color.Black : color, 2))
                    e.Graphics.DrawLines(pen, points);
            }
        }
        public string AppearanceNameSerializable { get; set; }
        public bool AutoLayout { get; set; }
        private ChartControlLegend _legend;
        public ChartControlLegend Legend { get => _legend ??= new ChartControlLegend(); set => _legend = value; }
        private ChartControlPaletteRepository _paletteRepository;
        public ChartControlPaletteRepository PaletteRepository { get => _paletteRepository ??= new ChartControlPaletteRepository(); set => _paletteRepository = value; }
        public Series[] SeriesSerializable { get => Series.OfType<Series>().ToArray(); set { Series.Clear(); foreach (var s in value) Series.Add(s); } }
        private ChartControlSeriesTemplate _seriesTemplate;
        public ChartControlSeriesTemplate SeriesTemplate { get => _seriesTemplate ??= new ChartControlSeriesTemplate(); set => _seriesTemplate = value; }
    }

    public class ChartControlLegend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
        public LegendDirection Direction { get; set; }
        public string Name { get; set; }
    }

    public class ChartControlPaletteRepository : System.Collections.ObjectModel.Collection<object>
    {
        /// <summary>
        /// Both arguments are ignored, so no palette is registered, unlike DevExpress.
        /// </summary>
        public void Add(string p0, Palette p1) { }
    }

    public class ChartControlSeriesTemplate
    {
        public PointSeriesLabel Label { get; set; }
        public LineSeriesView View { get; set; }
    }

}

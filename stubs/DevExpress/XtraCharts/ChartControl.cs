// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public XYDiagram Diagram { get; set; }
        private SeriesCollection _series;
        public SeriesCollection Series { get => _series ??= new SeriesCollection(); set => _series = value; }
        public System.Data.DataTable DataSource { get; set; }
        public ChartControl() { }
        public string AppearanceNameSerializable { get; set; }
        public bool AutoLayout { get; set; }
        private ChartControlLegend _legend;
        public ChartControlLegend Legend { get => _legend ??= new ChartControlLegend(); set => _legend = value; }
        private ChartControlPaletteRepository _paletteRepository;
        public ChartControlPaletteRepository PaletteRepository { get => _paletteRepository ??= new ChartControlPaletteRepository(); set => _paletteRepository = value; }
        public Series[] SeriesSerializable { get; set; }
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
        public void Add(string p0, Palette p1) { }
    }

    public class ChartControlSeriesTemplate
    {
        public PointSeriesLabel Label { get; set; }
        public LineSeriesView View { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// These settings are only stored: the stub chart neither draws secondary axes nor scales
    /// series that name one in AxisYName, unlike DevExpress.
    /// </summary>
    public class SecondaryAxisY : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private AxisTitle _title;
        public AxisTitle Title { get => _title ??= new AxisTitle(); set => _title = value; }
        public object Visibility { get; set; }
        private AxisLabel _label;
        public AxisLabel Label { get => _label ??= new AxisLabel(); set => _label = value; }
        private GridLines _gridLines;
        public GridLines GridLines { get => _gridLines ??= new GridLines(); set => _gridLines = value; }
        public SecondaryAxisY() { }
        public object Alignment { get; set; }
        public int AxisID { get; set; }
        public string Name { get; set; }
        public int Thickness { get; set; }
        public string VisibleInPanesSerializable { get; set; }
        private WholeAxisRange _wholeRange;
        public WholeAxisRange WholeRange { get => _wholeRange ??= new WholeAxisRange(); set => _wholeRange = value; }
        private SecondaryAxisYCrosshairAxisLabelOptions _crosshairAxisLabelOptions;
        public SecondaryAxisYCrosshairAxisLabelOptions CrosshairAxisLabelOptions { get => _crosshairAxisLabelOptions ??= new SecondaryAxisYCrosshairAxisLabelOptions(); set => _crosshairAxisLabelOptions = value; }
    }

    public class SecondaryAxisYCrosshairAxisLabelOptions
    {
        public string Pattern { get; set; }
    }

}

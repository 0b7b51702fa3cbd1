// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class XYDiagram : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private SecondaryAxisYCollection _secondaryAxesY;
        public SecondaryAxisYCollection SecondaryAxesY { get => _secondaryAxesY ??= new SecondaryAxisYCollection(); set => _secondaryAxesY = value; }
        private AxisY _axisY;
        public AxisY AxisY { get => _axisY ??= new AxisY(); set => _axisY = value; }
        public XYDiagram() { }
        private AxisX _axisX;
        public AxisX AxisX { get => _axisX ??= new AxisX(); set => _axisX = value; }
        private XYDiagramPane _defaultPane;
        public XYDiagramPane DefaultPane { get => _defaultPane ??= new XYDiagramPane(); set => _defaultPane = value; }
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public bool EnableAxisYZooming { get; set; }
        public int PaneDistance { get; set; }
        private XYDiagramPaneCollection _panes;
        /// <summary>
        /// Panes, zooming and scrolling are only stored: the stub chart draws every series across
        /// the whole control, unlike DevExpress.
        /// </summary>
        public XYDiagramPaneCollection Panes { get => _panes ??= new XYDiagramPaneCollection(); set => _panes = value; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Only stored: the stub chart lays out no panes and ignores LayoutOptions.
    /// </summary>
    public class XYDiagramPane : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public XYDiagramPane() { }
        private XYDiagramPaneLayoutOptions _layoutOptions;
        public XYDiagramPaneLayoutOptions LayoutOptions { get => _layoutOptions ??= new XYDiagramPaneLayoutOptions(); set => _layoutOptions = value; }
        public object EnableAxisXScrolling { get; set; }
        public object EnableAxisXZooming { get; set; }
        public string Name { get; set; }
        public int PaneID { get; set; }
    }

    public class XYDiagramPaneLayoutOptions
    {
        public int Row { get; set; }
        public int RowSpan { get; set; }
    }

}

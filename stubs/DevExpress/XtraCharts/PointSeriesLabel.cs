// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class PointSeriesLabel
    {
        public PointSeriesLabel() { }
        public object LineVisibility { get; set; }
        public string TextPattern { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class AxisLabel
    {
        public bool Visible { get; set; }
        public int Angle { get; set; }
        public DevExpress.Utils.DefaultBoolean EnableAntialiasing { get; set; }
        public string TextPattern { get; set; }
    }

}

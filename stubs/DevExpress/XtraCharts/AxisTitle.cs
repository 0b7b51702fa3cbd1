// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class AxisTitle
    {
        public string Text { get; set; }
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; }
    }

}

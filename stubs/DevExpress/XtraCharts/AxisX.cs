// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class AxisX
    {
        private GridLines _gridLines;
        public GridLines GridLines { get => _gridLines ??= new GridLines(); set => _gridLines = value; }
        private AxisLabel _label;
        public AxisLabel Label { get => _label ??= new AxisLabel(); set => _label = value; }
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; }
        public string VisibleInPanesSerializable { get; set; }
    }

}

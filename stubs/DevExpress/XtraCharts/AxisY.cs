// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class AxisY
    {
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; }
        private AxisLabel _label;
        public AxisLabel Label { get => _label ??= new AxisLabel(); set => _label = value; }
        private AxisTitle _title;
        public AxisTitle Title { get => _title ??= new AxisTitle(); set => _title = value; }
        private GridLines _gridLines;
        public GridLines GridLines { get => _gridLines ??= new GridLines(); set => _gridLines = value; }
        public AxisAlignment Alignment { get; set; }
        public string VisibleInPanesSerializable { get; set; }
        private WholeAxisRange _wholeRange;
        /// <summary>
        /// Unlike DevExpress, the stub chart ignores WholeRange and scales each series to its own
        /// data.
        /// </summary>
        public WholeAxisRange WholeRange { get => _wholeRange ??= new WholeAxisRange(); set => _wholeRange = value; }
    }

}

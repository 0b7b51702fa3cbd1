// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class XYDiagramPaneCollection : System.Collections.ObjectModel.Collection<XYDiagramPane>
    {
        public void AddRange(XYDiagramPane[] p0) { foreach (var item in p0) Add(item); }
    }

}

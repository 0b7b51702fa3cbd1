// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class SeriesCollection : System.Collections.ObjectModel.Collection<object>
    {
        public Series this[string index] { get => this.OfType<Series>().FirstOrDefault(s => s.Name == index); set { } }
    }

}

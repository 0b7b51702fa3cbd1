// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class SecondaryAxisYCollection : System.Collections.ObjectModel.Collection<SecondaryAxisY>
    {
        public SecondaryAxisY this[string index] { get => this.FirstOrDefault(a => a.Name == index); set { } }
        public void AddRange(SecondaryAxisY[] p0) { foreach (var item in p0) Add(item); }
    }

}

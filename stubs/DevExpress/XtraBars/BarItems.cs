// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarItems : System.Collections.ObjectModel.Collection<BarItem>
    {
        public void AddRange(BarItem[] p0) { foreach (var item in p0) Add(item); }
    }

}

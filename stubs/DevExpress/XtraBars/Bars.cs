// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class Bars : System.Collections.ObjectModel.Collection<Bar>
    {
        public void AddRange(Bar[] p0) { foreach (var item in p0) Add(item); }
    }

}

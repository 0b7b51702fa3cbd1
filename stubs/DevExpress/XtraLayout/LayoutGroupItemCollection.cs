// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class LayoutGroupItemCollection : System.Collections.ObjectModel.Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] p0) { foreach (var item in p0) Add(item); }
    }

}

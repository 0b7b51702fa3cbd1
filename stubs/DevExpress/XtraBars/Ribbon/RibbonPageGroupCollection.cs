// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroupCollection : System.Collections.ObjectModel.Collection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] p0) { foreach (var item in p0) Add(item); }
    }

}

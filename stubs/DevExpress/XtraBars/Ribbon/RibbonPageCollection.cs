// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCollection : System.Collections.ObjectModel.Collection<RibbonPage>
    {
        public void AddRange(RibbonPage[] p0) { foreach (var item in p0) Add(item); }
    }

}

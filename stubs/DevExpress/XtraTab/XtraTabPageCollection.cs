// Stand-in for DevExpress (DevExpress.XtraTab): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTab
{
    public class XtraTabPageCollection : System.Collections.ObjectModel.Collection<XtraTabPage>
    {
        public void AddRange(XtraTabPage[] p0) { foreach (var item in p0) Add(item); }
    }

}

// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class LinksInfo : System.Collections.ObjectModel.Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] p0) { foreach (var item in p0) Add(item); }
    }

}

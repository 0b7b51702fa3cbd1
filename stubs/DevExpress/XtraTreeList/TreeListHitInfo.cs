// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        public object Node { get; set; }
    }

}

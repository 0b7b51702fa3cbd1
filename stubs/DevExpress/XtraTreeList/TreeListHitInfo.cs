// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    /// <summary>What is under a point of a tree list.</summary>
    public class TreeListHitInfo
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; set; }
        public Point MousePoint { get; set; }
        public bool InRow => Node != null;
    }

}

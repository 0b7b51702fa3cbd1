// Stand-in for DevExpress (DevExpress.XtraTreeList.Nodes): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        public TreeListNode ParentNode { get; set; }
        public DevExpress.XtraTreeList.TreeList TreeList { get; set; }
        public string this[int index] { get => default; set { } }
        public void Expand(bool p0) { }
        public object GetValue(string p0) => default;
    }

}

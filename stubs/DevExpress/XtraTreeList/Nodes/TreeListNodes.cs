// Stand-in for DevExpress (DevExpress.XtraTreeList.Nodes): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>The child nodes of a tree list or of a node.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeNodeCollection _inner;

        internal TreeListNodes(TreeNodeCollection inner) { _inner = inner; }

        public int Count => _inner.Count;
        public TreeListNode this[int index] => (TreeListNode)_inner[index];
        public TreeListNode FirstNode => Count > 0 ? this[0] : null;
        public TreeListNode LastNode => Count > 0 ? this[Count - 1] : null;
        public int IndexOf(TreeListNode node) => _inner.IndexOf(node);
        public bool Contains(TreeListNode node) => _inner.Contains(node);
        public void Remove(TreeListNode node) => _inner.Remove(node);
        public void Clear() => _inner.Clear();

        public IEnumerator<TreeListNode> GetEnumerator() => _inner.Cast<TreeListNode>().ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

}

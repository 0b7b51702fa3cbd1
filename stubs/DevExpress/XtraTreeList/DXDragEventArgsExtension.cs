// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    public static class DXDragEventArgsExtension
    {
        /// <summary>The dragged node, the node under the mouse and where the drop would put the dragged node.</summary>
        public static DXDragEventArgs GetDXDragEventArgs(this TreeList treeList, DragEventArgs e) => new DXDragEventArgs(e, treeList);
    }

}

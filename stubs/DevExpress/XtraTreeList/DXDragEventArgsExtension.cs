// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    public static class DXDragEventArgsExtension
    {
        public static DXDragEventArgs GetDXDragEventArgs(this TreeList treeList, DragEventArgs e) => new DXDragEventArgs(e, treeList);
    }

}

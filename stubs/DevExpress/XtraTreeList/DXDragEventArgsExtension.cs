// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    public class DXDragEventArgsExtension
    {
        public DXDragEventArgs GetDXDragEventArgs(TreeList p0, DragEventArgs p1) => default;
    }

}

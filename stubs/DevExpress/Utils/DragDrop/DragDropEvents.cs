// Stand-in for DevExpress (DevExpress.Utils.DragDrop): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.DragDrop
{
    public class DragDropEvents : System.ComponentModel.Component
    {
        public DragDropEvents() { }
        public DragDropEvents(System.ComponentModel.IContainer p0) { }
    }

}

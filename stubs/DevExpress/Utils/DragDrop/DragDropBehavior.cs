// Stand-in for DevExpress (DevExpress.Utils.DragDrop): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.DragDrop
{
    public class DragDropBehavior : DevExpress.Utils.Behaviors.Behavior
    {
        public static DevExpress.Utils.Behaviors.Behavior Create(Type p0, bool p1, bool p2, bool p3, bool p4, DragDropEvents p5) => default;
    }

}

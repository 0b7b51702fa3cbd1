// Stand-in for DevExpress (DevExpress.XtraLayout.Customization): plain Windows Forms in place of the vendor library.

using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Customization
{
    /// <summary>Says where an item goes: next to (or inside) a target item, before or after it, across or down.</summary>
    public class LayoutItemDragController
    {
        public LayoutItemDragController() { }

        public LayoutItemDragController(BaseLayoutItem dragItem, BaseLayoutItem baseItem, MoveType moveType, InsertLocation insertLocation, LayoutType layoutType)
        {
            DragItem = dragItem;
            BaseItem = baseItem;
            MoveType = moveType;
            InsertLocation = insertLocation;
            LayoutType = layoutType;
        }

        public BaseLayoutItem DragItem { get; }
        public BaseLayoutItem BaseItem { get; }
        public MoveType MoveType { get; }
        public InsertLocation InsertLocation { get; }
        public LayoutType LayoutType { get; }

        /// <summary>Moves the item next to the target item.</summary>
        internal void Drag(BaseLayoutItem item)
        {
            if (BaseItem == null)
                return;
            InsertType type = LayoutType == LayoutType.Horizontal
                ? (InsertLocation == InsertLocation.After ? InsertType.Right : InsertType.Left)
                : (InsertLocation == InsertLocation.After ? InsertType.Bottom : InsertType.Top);
            item.Move(BaseItem, type);
        }
    }
}

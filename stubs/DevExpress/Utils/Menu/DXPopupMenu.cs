// Stand-in for DevExpress (DevExpress.Utils.Menu): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu
    {
        private DXMenuItemCollection _items;
        public DXMenuItemCollection Items { get => _items ??= new DXMenuItemCollection(); set => _items = value; }
    }

}

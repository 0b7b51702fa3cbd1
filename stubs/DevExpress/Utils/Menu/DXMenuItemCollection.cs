// Stand-in for DevExpress (DevExpress.Utils.Menu): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : System.Collections.ObjectModel.Collection<DXMenuItem>
    {
        public DXMenuItem this[string index] { get => default; set { } }
    }

}

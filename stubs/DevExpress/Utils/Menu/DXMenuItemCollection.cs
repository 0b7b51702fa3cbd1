// Stand-in for DevExpress (DevExpress.Utils.Menu): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : System.Collections.ObjectModel.Collection<DXMenuItem>
    {
        /// <summary>The item with that caption (null when there is none).</summary>
        public DXMenuItem this[string caption] => this.FirstOrDefault(item => item.Caption == caption);
    }

}

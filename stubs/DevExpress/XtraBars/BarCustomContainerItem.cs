// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>An item holding other items (a sub-menu).</summary>
    public class BarCustomContainerItem : BarItem
    {
    }

}

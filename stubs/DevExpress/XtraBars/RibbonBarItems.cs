// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>The items of a ribbon.</summary>
    public class RibbonBarItems : BarItems
    {
    }

}

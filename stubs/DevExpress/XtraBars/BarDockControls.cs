// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>The dock controls (one a side of the form) the bars are placed in.</summary>
    public class BarDockControls : System.Collections.ObjectModel.Collection<BarDockControl>
    {
        public void Add(object control)
        {
            if (control is BarDockControl dock)
                base.Add(dock);
        }
    }

}

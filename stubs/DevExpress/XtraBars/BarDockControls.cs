// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarDockControls : System.Collections.ObjectModel.Collection<object>
    {

    }

}

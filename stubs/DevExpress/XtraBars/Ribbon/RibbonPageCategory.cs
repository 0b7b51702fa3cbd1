// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCategory : System.ComponentModel.Component
    {
        public bool Visible { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    public class ControlContainer : Panel
    {
        public ControlContainer() { }
    }

}

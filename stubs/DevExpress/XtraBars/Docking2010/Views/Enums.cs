// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking2010.Views
{
    public enum DockingViewStyle
    {
        Classic,
        Light
    }

    public enum RibbonAndBarsMergeStyle
    {
        Default,
        Always,
        WhenNotFloating
    }

}

// Stand-in for DevExpress (DevExpress.XtraBars.Docking.Helpers): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum DockMode
    {
        Standard,
        VS2005
    }

    public enum HidePanelsImmediatelyMode
    {
        Default,
        Always,
        ClosingPanel,
        Never
    }

}

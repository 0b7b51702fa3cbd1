// Stand-in for DevExpress (DevExpress.XtraBars.Docking): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Docking
{
    public enum AutoHiddenPanelShowMode
    {
        Default,
        MouseHover,
        MouseClick,
        SlideOverControls
    }

    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }

    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

}

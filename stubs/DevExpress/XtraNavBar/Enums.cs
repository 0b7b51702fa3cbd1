// Stand-in for DevExpress (DevExpress.XtraNavBar): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraNavBar
{
    public enum LinkSelectionModeType
    {
        OneInGroup
    }

    public enum NavBarGroupStyle
    {
        LargeIconsList
    }

    public enum NavBarImage
    {
        Large
    }

    public enum NavBarViewKind
    {
        ExplorerBar
    }

}

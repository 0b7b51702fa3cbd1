// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle
    {
        Office2007
    }

    /// <summary>
    /// Not a flags enum here, unlike DevExpress, where All combines the other styles.
    /// </summary>
    public enum RibbonItemStyles
    {
        All,
        Default,
        Large,
        SmallWithText,
        SmallWithoutText
    }

    public enum RibbonMdiMergeStyle
    {
        Default,
        OnlyWhenMaximized,
        Always,
        Never
    }

    public enum RibbonPageCategoryAlignment
    {
        Right
    }

    public enum RibbonPageGroupItemsLayout
    {
        TwoRows
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Default,
        Above,
        Below,
        Hidden
    }

    public enum ShowPageHeadersMode
    {
        Default,
        Show,
        Hide,
        ShowOnMultiplePages
    }

}

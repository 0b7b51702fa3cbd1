// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown,
        CheckDropDown
    }

    public enum BarCanDockStyle
    {
        All,
        Floating,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    public enum BarItemLinkAlignment
    {
        Default,
        Left,
        Right
    }

    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }

    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    /// <summary>
    /// PaintStyle is the only member here and so is 0, unlike DevExpress, where this flags enum has
    /// None as 0.
    /// </summary>
    public enum BarLinkUserDefines
    {
        PaintStyle
    }

    public enum BarMenuMerge
    {
        Add,
        Merge,
        Replace,
        Remove,
        MergeItems
    }

    public enum BarStaticItemSize
    {
        Content,
        Spring
    }

    public enum CheckBoxVisibility
    {
        None,
        BeforeText,
        AfterText
    }

}

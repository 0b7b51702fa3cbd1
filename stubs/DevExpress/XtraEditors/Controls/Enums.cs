// Stand-in for DevExpress (DevExpress.XtraEditors.Controls): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode
    {
        Default,
        BestFit,
        BestFitResizePopup
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    public enum ButtonPredefines
    {
        Combo,
        Ellipsis,
        Delete,
        Plus,
        Minus,
        Glyph
    }

    public enum CameraMenuItemVisibility
    {
        Auto
    }

    /// <summary>
    /// Lists only two of the many DevExpress check box styles.
    /// </summary>
    public enum CheckBoxStyle
    {
        SvgStar,
        SvgToggle3
    }

    public enum CheckStyles
    {
        Standard,
        UserDefined,
        Radio
    }

    public enum PictureSizeMode
    {
        Clip,
        StretchVertical,
        Zoom,
        Stretch,
        Squeeze
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

}

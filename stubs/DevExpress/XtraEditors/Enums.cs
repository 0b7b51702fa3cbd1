// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public enum FormBorderEffect
    {
        Default,
        None,
        Shadow,
        Glow
    }

    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    public enum NavigatorButtonType
    {
        Custom,
        First,
        PrevPage,
        Prev,
        Next,
        NextPage,
        Last,
        Append,
        Remove,
        Edit,
        EndEdit,
        CancelEdit
    }

    /// <summary>
    /// Only Contains is listed, unlike the fuller DevExpress enum.
    /// </summary>
    public enum PopupFilterMode
    {
        Contains
    }

    public enum SplitFixedPanel
    {
        Panel1,
        Panel2,
        None
    }

}

// Stand-in for DevExpress (DevExpress.XtraTreeList): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList
{
    public enum DefaultNodeCheckBoxStyle
    {
        Default,
        Check,
        Radio
    }

    public enum DragInsertPosition
    {
        None,
        AsChild,
        Before,
        After
    }

    public enum DragNodesMode
    {
        None,
        Single,
        Multiple
    }

    public enum DropNodesMode
    {
        Default,
        Standard,
        Advanced
    }

    public enum FindMode
    {
        Default,
        Always,
        FindClick
    }

    /// <summary>
    /// Only five change kinds are listed here, while the DevExpress enum has more, such as image
    /// index changes.
    /// </summary>
    public enum NodeChangeTypeEnum
    {
        Add,
        Remove,
        Tag,
        Expanded,
        CheckedState
    }

    public enum NodeCheckBoxStyle
    {
        Default,
        Check,
        Radio
    }

    public enum TreeListBestFitMode
    {
        Default,
        Fast,
        Full
    }

    public enum TreeListDragDropSource
    {

    }

    public enum TreeListEditingMode
    {
        Default,
        Inplace,
        EditForm
    }

}

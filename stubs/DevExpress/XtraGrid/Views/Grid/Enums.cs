// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }

    public enum GridEditingMode
    {
        Default,
        Inplace,
        EditForm,
        EditFormInplace
    }

    public enum GridMultiSelectMode
    {
        RowSelect
    }

    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }

}

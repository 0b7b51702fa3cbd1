// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid.ViewInfo): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        Row,
        RowCell,
        RowIndicator,
        Column,
        ColumnButton,
        ColumnEdge,
        EmptyRow,
        GroupPanel,
        Footer,
        RowDetail
    }

}

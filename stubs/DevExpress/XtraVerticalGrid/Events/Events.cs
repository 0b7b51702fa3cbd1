// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Events): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {

    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowChangedEventArgs : EventArgs
    {

    }

    public delegate void RowChangedEventHandler(object sender, RowChangedEventArgs e);

}

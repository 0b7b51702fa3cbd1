// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Layout.Events): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    public class CardClickEventArgs : EventArgs
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public delegate void CardClickEventHandler(object sender, CardClickEventArgs e);

}

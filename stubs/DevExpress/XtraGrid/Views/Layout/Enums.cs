// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Layout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum CardsAlignment
    {
        Near
    }

    public enum LayoutCardArrangeRule
    {
        AllowPartialCards
    }

    public enum LayoutViewMode
    {
        Column
    }

}

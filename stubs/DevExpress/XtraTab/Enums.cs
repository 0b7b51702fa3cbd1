// Stand-in for DevExpress (DevExpress.XtraTab): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode
    {
        Default,
        InActiveTabPageHeader,
        InAllTabPageHeaders,
        InActiveTabPageHeaderAndOnMouseHover,
        InAllTabPagesAndTabControlHeader
    }

    public enum TabButtons
    {
        Default,
        None,
        Prev,
        Next,
        Close
    }

    public enum TabHeaderLocation
    {
        Top,
        Bottom,
        Left,
        Right
    }

}

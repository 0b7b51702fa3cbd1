// Stand-in for DevExpress (DevExpress.XtraLayout.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout.Utils
{
    public enum InsertLocation
    {
        After,
        Before
    }

    public enum InsertType
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public enum LayoutType
    {
        Vertical,
        Horizontal
    }

    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }

    public enum MoveType
    {
        Inside,
        Outside
    }

}

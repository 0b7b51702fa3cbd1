// Stand-in for DevExpress (DevExpress.Utils.Drawing): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.Drawing
{
    public enum GlyphTextCaseMode
    {
        Upper
    }

    public enum ObjectState
    {
        Normal
    }

}

// Stand-in for DevExpress (DevExpress.XtraTreeList.Columns): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }

}

// Stand-in for DevExpress (DevExpress.XtraEditors.Mask): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime,
        RegEx,
        Simple,
        Regular
    }

}

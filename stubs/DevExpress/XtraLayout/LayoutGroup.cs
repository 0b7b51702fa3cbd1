// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class LayoutGroup : BaseLayoutItem
    {
    }

}

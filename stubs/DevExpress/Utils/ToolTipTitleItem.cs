// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class ToolTipTitleItem : ToolTipItem
    {
        public ToolTipTitleItem() { }
    }

}

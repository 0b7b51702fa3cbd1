// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class ToolTipItem : BaseToolTipItem
    {
        public ToolTipItem() { }
        public string Text { get; set; }
        public int LeftIndent { get; set; }
        public object AllowHtmlText { get; set; }
    }

}

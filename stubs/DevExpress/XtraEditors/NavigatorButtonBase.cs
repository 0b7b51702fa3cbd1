// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class NavigatorButtonBase
    {
        public NavigatorButtonType ButtonType { get; set; }
    }

}

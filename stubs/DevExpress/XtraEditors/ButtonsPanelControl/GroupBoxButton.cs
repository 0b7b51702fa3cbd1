// Stand-in for DevExpress (DevExpress.XtraEditors.ButtonsPanelControl): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class GroupBoxButton : DevExpress.XtraEditors.ButtonPanel.IBaseButton
    {
        public GroupBoxButton() { }
        public string Caption { get; set; }
    }

}

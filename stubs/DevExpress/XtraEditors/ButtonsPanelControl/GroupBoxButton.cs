// Stand-in for DevExpress (DevExpress.XtraEditors.ButtonsPanelControl): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    /// <summary>A button in the caption of a group.</summary>
    public class GroupBoxButton : DevExpress.XtraEditors.ButtonPanel.IBaseButton
    {
        public GroupBoxButton() { }
        public GroupBoxButton(string caption) { Caption = caption; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }
}

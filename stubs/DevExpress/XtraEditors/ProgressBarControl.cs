// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl() { }
        public DevExpress.XtraEditors.Repository.RepositoryItemProgressBar Properties { get; set; } = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
        public DevExpress.XtraLayout.LayoutControl StyleController { get; set; }
        public int EditValue { get; set; }
    }

}

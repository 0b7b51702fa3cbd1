// Stand-in for DevExpress (DevExpress.XtraEditors.CustomEditor): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.CustomEditor
{
    public class RepositoryItemAnyControl : DevExpress.XtraEditors.Repository.RepositoryItem
    {
        public RepositoryItemAnyControl() { }
        public Control Control { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public System.Windows.Forms.Padding Padding { get; set; }
        public ScrollBars ScrollBars { get; set; }
        public bool WordWrap { get; set; } = true;
    }

}

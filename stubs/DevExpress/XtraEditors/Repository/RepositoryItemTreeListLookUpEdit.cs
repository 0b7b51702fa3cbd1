// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemPopupBase
    {
        public DevExpress.XtraTreeList.TreeList TreeList { get; set; }
        public BindingSource DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public DevExpress.XtraEditors.Controls.BestFitMode BestFitMode { get; set; }
    }

}

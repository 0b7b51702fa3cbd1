// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : PopupBaseEdit
    {
        public TreeListLookUpEdit() { }
        private DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit _properties;
        public DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit Properties { get => _properties ??= new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit(); set => _properties = value; }
        public event EventHandler EditValueChanged;
        public event EventHandler QueryCloseUp;
    }

}

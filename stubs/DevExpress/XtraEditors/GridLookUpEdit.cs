// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : GridLookUpEditBase
    {
        public GridLookUpEdit() { }
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit _properties;
        public DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit Properties { get => _properties ??= new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit(); set => _properties = value; }
        public event EventHandler EditValueChanged;
        public event System.ComponentModel.CancelEventHandler QueryPopUp;
        public event DevExpress.XtraEditors.Controls.ClosedEventHandler Closed;
    }

}

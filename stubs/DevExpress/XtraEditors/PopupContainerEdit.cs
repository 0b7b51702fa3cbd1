// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        public PopupContainerEdit() { }
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit _properties;
        public DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit Properties { get => _properties ??= new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit(); set => _properties = value; }
        public event DevExpress.XtraEditors.Controls.CloseUpEventHandler CloseUp;
        public event DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler QueryDisplayText;
        public event DevExpress.XtraEditors.Controls.QueryResultValueEventHandler QueryResultValue;
        public void ClosePopup() { }
        public event EventHandler Popup;
    }

}

// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public bool CloseOnOuterMouseClick { get; set; }
        public DevExpress.XtraEditors.PopupContainerControl PopupControl { get; set; }
    }

}

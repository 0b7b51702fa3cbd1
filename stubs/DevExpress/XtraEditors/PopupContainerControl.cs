// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { }
        private PopupContainerControlPopupContainerProperties _popupContainerProperties;
        public PopupContainerControlPopupContainerProperties PopupContainerProperties { get => _popupContainerProperties ??= new PopupContainerControlPopupContainerProperties(); set => _popupContainerProperties = value; }
    }

    public class PopupContainerControlPopupContainerProperties
    {
        public bool ShowPopupCloseButton { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : PanelControl, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public PopupContainerControl() { }
        private PopupContainerControlPopupContainerProperties _popupContainerProperties;
        public PopupContainerControlPopupContainerProperties PopupContainerProperties { get => _popupContainerProperties ??= new PopupContainerControlPopupContainerProperties(); set => _popupContainerProperties = value; }
    }

    public class PopupContainerControlPopupContainerProperties
    {
        public bool ShowPopupCloseButton { get; set; }
    }

}

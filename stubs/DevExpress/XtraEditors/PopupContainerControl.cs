// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors
{
    /// <summary>A panel shown only in the drop-down of the popup container edit whose PopupControl it is.</summary>
    public class PopupContainerControl : PanelControl, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public PopupContainerControl() { Visible = false; }
        private PopupContainerControlPopupContainerProperties _popupContainerProperties;
        public PopupContainerControlPopupContainerProperties PopupContainerProperties { get => _popupContainerProperties ??= new PopupContainerControlPopupContainerProperties(); set => _popupContainerProperties = value; }
    }

    /// <summary>A panel shown only in the drop-down of the popup container edit whose PopupControl it is.</summary>
    public class PopupContainerControlPopupContainerProperties
    {
        public bool ShowPopupCloseButton { get; set; }
    }

}

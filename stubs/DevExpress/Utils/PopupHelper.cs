// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    /// <summary>Settings of the popups the library shows. The stand-in's drop-downs are Windows Forms tool strip
    /// drop-downs, which close themselves when a modal form takes the focus, so the flag is only kept.</summary>
    public static class PopupHelper
    {
        /// <summary>Whether an open popup closes when a modal form is shown.</summary>
        public static bool AllowClosePopupOnModalFormShow { get; set; } = true;
    }
}

// Stand-in for DevExpress (DevExpress.Utils.CommonDialogs): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils.CommonDialogs
{
    public enum FolderBrowserDialogStyle
    {
        Default
    }

}

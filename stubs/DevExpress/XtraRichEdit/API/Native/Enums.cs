// Stand-in for DevExpress (DevExpress.XtraRichEdit.API.Native): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum LineNumberingRestart
    {
        NewSection
    }

}

// Stand-in for DevExpress (DevExpress.XtraRichEdit): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        PlainText
    }

    public enum DocumentLayoutUnit
    {
        Pixel
    }

    public enum RichEditRulerVisibility
    {
        Hidden
    }

    public enum RichEditScrollbarVisibility
    {
        Hidden
    }

    public enum RichEditViewType
    {
        Simple
    }

}

// Stand-in for DevExpress (DevExpress.XtraEditors.Mask): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>The text box inside a text editor.</summary>
    public class TextBoxMaskBox : TextBox
    {
        public void MaskBoxSelect(int start, int length) => Select(start, length);
        public void MaskBoxScrollToCaret() => ScrollToCaret();
    }
}

// Stand-in for DevExpress (DevExpress.XtraEditors.Drawing): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Drawing
{
    public class CheckEditPainter
    {
        public void Draw(ControlGraphicsInfoArgs p0) { }
    }

}

// Stand-in for DevExpress (DevExpress.XtraEditors.Drawing): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs() { }
        public ControlGraphicsInfoArgs(DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo p0, DevExpress.Utils.Drawing.GraphicsCache p1, Rectangle p2) { }
    }

}

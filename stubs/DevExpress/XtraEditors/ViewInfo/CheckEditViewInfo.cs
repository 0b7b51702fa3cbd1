// Stand-in for DevExpress (DevExpress.XtraEditors.ViewInfo): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.ViewInfo
{
    public class CheckEditViewInfo
    {
        public object EditValue { get; set; }
        public Rectangle Bounds { get; set; }
        public void CalcViewInfo(Graphics p0) { }
    }

}

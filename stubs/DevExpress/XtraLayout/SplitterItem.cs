// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class SplitterItem : BaseLayoutItem
    {
        public SplitterItem() { }
        public bool AllowHotTrack { get; set; }
        public string Name { get; set; }
        public object ShowSplitGlyph { get; set; }
        public SplitterItem(object p0) { }
        public void Move(BaseLayoutItem p0, object p1) { }
    }

}

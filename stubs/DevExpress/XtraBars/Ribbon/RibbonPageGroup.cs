// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : System.ComponentModel.Component
    {
        public RibbonPageGroup() { }
        public object CaptionButtonVisible { get; set; }
        private RibbonPageGroupItemLinks _itemLinks;
        public RibbonPageGroupItemLinks ItemLinks { get => _itemLinks ??= new RibbonPageGroupItemLinks(); set => _itemLinks = value; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public RibbonPageGroup(string p0) { }
        public object ItemsLayout { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
    }

    public class RibbonPageGroupItemLinks : System.Collections.ObjectModel.Collection<object>
    {
        public void Add(object p0, bool p1) { }
    }

}

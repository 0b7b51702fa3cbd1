// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPage : System.ComponentModel.Component
    {
        public RibbonPage() { }
        private RibbonPageGroupCollection _groups;
        public RibbonPageGroupCollection Groups { get => _groups ??= new RibbonPageGroupCollection(); set => _groups = value; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator() { }
        public string CustomizationFormText { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        public string Caption { get; set; }
        public BarStaticItem() { }
        public object AutoSize { get; set; }
        public int Id { get; set; }
        private DevExpress.Utils.AppearanceObject _itemAppearance;
        public DevExpress.Utils.AppearanceObject ItemAppearance { get => _itemAppearance ??= new DevExpress.Utils.AppearanceObject(); set => _itemAppearance = value; }
        public string Name { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public object Alignment { get; set; }
        public Size Size { get; set; }
        public int Width { get; set; }
        public Guid CategoryGuid { get; set; }
    }

}

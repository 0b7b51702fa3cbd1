// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>A text shown in a bar (a status bar label; Spring fills the free width).</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItem() { }
        public BarStaticItemSize AutoSize { get; set; }
        private DevExpress.Utils.AppearanceObject _itemAppearance;
        public DevExpress.Utils.AppearanceObject ItemAppearance { get => _itemAppearance ??= new DevExpress.Utils.AppearanceObject(); set => _itemAppearance = value; }
        public StringAlignment TextAlignment { get; set; }
        public Size Size { get; set; }
        public int Width { get; set; }

        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            ToolStripStatusLabel label = new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring };
            label.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            if (Width > 0 && AutoSize != BarStaticItemSize.Spring)
            {
                label.AutoSize = false;
                label.Width = Width;
            }
            label.Click += (s, e) => OnClick(label.Tag as BarItemLink);
            return label;
        }
    }

}

// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        public object EditValue { get; set; }
        public BarEditItem() { }
        public string Caption { get; set; }
        public object Edit { get; set; }
        public int EditWidth { get; set; }
        public int Id { get; set; }
        private BarItemImageOptions _imageOptions;
        public BarItemImageOptions ImageOptions { get => _imageOptions ??= new BarItemImageOptions(); set => _imageOptions = value; }
        public string Name { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        public event EventHandler EditValueChanged;
        public Size Size { get; set; }
        public bool Enabled { get; set; }
        public object CaptionAlignment { get; set; }
        public string Hint { get; set; }
        public int CaptionToEditorIndent { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarEditItem(object p0) { }
        public object Alignment { get; set; }
        public int EditHeight { get; set; }
    }

}

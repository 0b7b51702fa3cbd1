// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarBaseButtonItem
    {
        public bool Checked { get; set; }
        public BarCheckItem() { }
        public bool BindableChecked { get; set; }
        public string Caption { get; set; }
        public int Id { get; set; }
        private BarItemImageOptions _imageOptions;
        public BarItemImageOptions ImageOptions { get => _imageOptions ??= new BarItemImageOptions(); set => _imageOptions = value; }
        public string Name { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        public string Hint { get; set; }
        public object CheckBoxVisibility { get; set; }
        public event ItemClickEventHandler CheckedChanged;
    }

}

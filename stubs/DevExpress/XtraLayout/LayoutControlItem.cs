// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
        public LayoutControlItem() { }
        public Control Control { get; set; }
        public string CustomizationFormText { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public object SizeConstraintsType { get; set; }
        public object TextLocation { get; set; }
        public LayoutControlGroup Parent { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        public object TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        private DevExpress.Utils.AppearanceObject _appearanceItemCaption;
        public DevExpress.Utils.AppearanceObject AppearanceItemCaption { get => _appearanceItemCaption ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceItemCaption = value; }
        public LayoutControlItem(object p0, bool p1) { }
        public bool AllowHotTrack { get; set; }
        public void Move(SplitterItem p0, object p1) { }
        public object Visibility { get; set; }
        public bool FillControlToClientArea { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
    }

}

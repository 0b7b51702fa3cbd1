// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class SimpleLabelItem : BaseLayoutItem
    {
        public SimpleLabelItem() { }
        public bool AllowHotTrack { get; set; }
        private DevExpress.Utils.AppearanceObject _appearanceItemCaption;
        public DevExpress.Utils.AppearanceObject AppearanceItemCaption { get => _appearanceItemCaption ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceItemCaption = value; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public string Name { get; set; }
        public object SizeConstraintsType { get; set; }
        public string Text { get; set; }
        public Size TextSize { get; set; }
        public object TextAlignMode { get; set; }
        public void Move(DevExpress.XtraLayout.Customization.LayoutItemDragController p0) { }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        public object AutoSizeMode { get; set; }
        public string CustomizationFormText { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        public bool FillControlToClientArea { get; set; }
        public bool TrimClientAreaToControl { get; set; }
    }

}

// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { }
        public bool AllowHotTrack { get; set; }
        public string CustomizationFormText { get; set; }
        public string Name { get; set; }
        public Size TextSize { get; set; }
        public Size MinSize { get; set; }
        public object SizeConstraintsType { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
        public string Text { get; set; }
        private DevExpress.Utils.AppearanceObject _appearanceItemCaption;
        public DevExpress.Utils.AppearanceObject AppearanceItemCaption { get => _appearanceItemCaption ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceItemCaption = value; }
        public bool TextVisible { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
    }

}

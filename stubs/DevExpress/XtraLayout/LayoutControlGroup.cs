// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }
        public string CustomizationFormText { get; set; }
        public object EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
        private LayoutGroupItemCollection _items;
        public LayoutGroupItemCollection Items { get => _items ??= new LayoutGroupItemCollection(); set => _items = value; }
        public string Name { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        public bool TextVisible { get; set; }
        public string Text { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public object HeaderButtonsLocation { get; set; }
        public object Visibility { get; set; }
        public void AddItem(object p0) { }
        public void Clear() { }
        public void Remove(LayoutControlItem p0) { }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public object Parent { get; set; }
        public void AddGroup(LayoutControlGroup p0) { }
        public void AddItem(EmptySpaceItem p0, LayoutControlGroup p1, DevExpress.XtraLayout.Utils.InsertType p2) { }
        private LayoutControlGroupOptionsItemText _optionsItemText;
        public LayoutControlGroupOptionsItemText OptionsItemText { get => _optionsItemText ??= new LayoutControlGroupOptionsItemText(); set => _optionsItemText = value; }
        public bool Enabled { get; set; }
        public void AddItem() { }
        public void FlipLayout() { }
        public void RotateLayout() { }
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
        private DevExpress.Utils.AppearanceObject _appearanceItemCaption;
        public DevExpress.Utils.AppearanceObject AppearanceItemCaption { get => _appearanceItemCaption ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceItemCaption = value; }
        private DevExpress.Utils.AppearanceObject _appearanceGroup;
        public DevExpress.Utils.AppearanceObject AppearanceGroup { get => _appearanceGroup ??= new DevExpress.Utils.AppearanceObject(); set => _appearanceGroup = value; }
        private LayoutControlGroupCaptionImageOptions _captionImageOptions;
        public LayoutControlGroupCaptionImageOptions CaptionImageOptions { get => _captionImageOptions ??= new LayoutControlGroupCaptionImageOptions(); set => _captionImageOptions = value; }
        private LayoutControlGroupCustomHeaderButtons _customHeaderButtons;
        public LayoutControlGroupCustomHeaderButtons CustomHeaderButtons { get => _customHeaderButtons ??= new LayoutControlGroupCustomHeaderButtons(); set => _customHeaderButtons = value; }
        public event DevExpress.XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;
        public bool ExpandOnDoubleClick { get; set; }
        public bool Expanded { get; set; }
        public object DefaultLayoutType { get; set; }
        public object TextLocation { get; set; }
    }

    public class LayoutControlGroupCaptionImageOptions
    {
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class LayoutControlGroupCustomHeaderButtons : System.Collections.ObjectModel.Collection<DevExpress.XtraEditors.ButtonPanel.IBaseButton>
    {
        public void AddRange(DevExpress.XtraEditors.ButtonPanel.IBaseButton[] p0) { foreach (var item in p0) Add(item); }
    }

    public class LayoutControlGroupOptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

}

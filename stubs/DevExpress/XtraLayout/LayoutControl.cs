// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, DevExpress.XtraEditors.IStyleController
    {
        public LayoutControl() { }
        private LayoutControlOptionsCustomizationForm _optionsCustomizationForm;
        public LayoutControlOptionsCustomizationForm OptionsCustomizationForm { get => _optionsCustomizationForm ??= new LayoutControlOptionsCustomizationForm(); set => _optionsCustomizationForm = value; }
        public LayoutControlGroup Root { get; set; }
        public bool AllowCustomization { get; set; }
        public bool UseLocalBindingContext { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void Clear() { }
        private LayoutControlOptionsView _optionsView;
        public LayoutControlOptionsView OptionsView { get => _optionsView ??= new LayoutControlOptionsView(); set => _optionsView = value; }
        public DevExpress.Utils.DPIAwareImageCollection Images { get; set; }
        private ReadOnlyItemCollection _items;
        public ReadOnlyItemCollection Items { get => _items ??= new ReadOnlyItemCollection(); set => _items = value; }
        public void BestFit() { }
        public void SaveLayoutToStream(System.IO.Stream p0) { }
        public void Clear(bool p0, bool p1) { }
        public void AddItem(LayoutControlItem p0) { }
        public void RestoreLayoutFromStream(System.IO.MemoryStream p0) { }
    }

    public class LayoutControlOptionsCustomizationForm
    {
        public object DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControlOptionsView
    {
        public bool UseSkinIndents { get; set; }
        public bool AllowHotTrack { get; set; }
    }

}

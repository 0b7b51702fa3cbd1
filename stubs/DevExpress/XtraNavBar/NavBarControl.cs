// Stand-in for DevExpress (DevExpress.XtraNavBar): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Control, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public NavBarControl() { }
        public NavBarGroup ActiveGroup { get; set; }
        private DevExpress.Utils.AppearanceObject _appearance;
        public DevExpress.Utils.AppearanceObject Appearance { get => _appearance ??= new DevExpress.Utils.AppearanceObject(); set => _appearance = value; }
        public object ContentButtonHint { get; set; }
        public bool ExplorerBarShowGroupButtons { get; set; }
        private NavBarControlGroups _groups;
        public NavBarControlGroups Groups { get => _groups ??= new NavBarControlGroups(); set => _groups = value; }
        public bool HideGroupCaptions { get; set; }
        private NavBarControlItems _items;
        public NavBarControlItems Items { get => _items ??= new NavBarControlItems(); set => _items = value; }
        public DevExpress.Utils.DPIAwareImageCollection LargeImages { get; set; }
        public int LinkInterval { get; set; }
        public object LinkSelectionMode { get; set; }
        private NavBarControlOptionsNavPane _optionsNavPane;
        public NavBarControlOptionsNavPane OptionsNavPane { get => _optionsNavPane ??= new NavBarControlOptionsNavPane(); set => _optionsNavPane = value; }
        public object PaintStyleKind { get; set; }
    }

    public class NavBarControlGroups : System.Collections.ObjectModel.Collection<NavBarGroup>
    {
        public void AddRange(NavBarGroup[] p0) { foreach (var item in p0) Add(item); }
    }

    public class NavBarControlItems : System.Collections.ObjectModel.Collection<NavBarItem>
    {
        public void AddRange(NavBarItem[] p0) { foreach (var item in p0) Add(item); }
    }

    public class NavBarControlOptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

}

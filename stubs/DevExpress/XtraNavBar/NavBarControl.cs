// Stand-in for DevExpress (DevExpress.XtraNavBar): plain Windows Forms in place of the vendor library.
// The bar shows the links of its active group as a column of flat buttons (captions, no images);
// a click raises the item's LinkClicked.

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Control, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() => BuildLinks();
        public NavBarControl() { }

        private void BuildLinks()
        {
            Controls.Clear();
            if (ActiveGroup == null) return;
            // Docked to the top in reverse, so the first link stands at the top.
            foreach (NavBarItemLink link in ActiveGroup.ItemLinks.Reverse())
            {
                var button = new Button { Text = link.Item?.Caption?.Replace("&", "&&"), Dock = DockStyle.Top, Height = 40, FlatStyle = FlatStyle.Flat, Name = link.Item?.Name };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (s, e) => link.Item?.RaiseLinkClicked(link);
                Controls.Add(button);
            }
        }
        /// <summary>
        /// Setting ActiveGroup, or changing its links afterwards, does not rebuild the buttons;
        /// only EndInit does. DevExpress shows the new group's links at once.
        /// </summary>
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

// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>A button; with the DropDown style and a drop-down control it is a split button whose arrow shows that control.</summary>
    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public PopupControlContainer DropDownControl { get; set; }
        public DevExpress.Utils.SuperToolTip DropDownSuperTip { get; set; }
        public bool ActAsDropDown { get; set; }

        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            if (inMenu || DropDownControl == null || ButtonStyle != BarButtonStyle.DropDown)
                return base.CreateToolStripItem(inMenu);
            ToolStripSplitButton split = new ToolStripSplitButton();
            split.ButtonClick += (s, e) =>
            {
                if (ActAsDropDown)
                    split.ShowDropDown();
                else
                    OnClick(split.Tag as BarItemLink);
            };
            split.DropDownOpening += (s, e) =>
            {
                split.DropDownItems.Clear();
                PopupControlContainer container = DropDownControl;
                if (container == null)
                    return;
                container.Visible = true;
                split.DropDownItems.Add(new ToolStripControlHost(container) { AutoSize = false, Size = container.Size, Margin = Padding.Empty, Padding = Padding.Empty });
            };
            split.DropDownClosed += (s, e) => DropDownControl?.RaiseCloseUp();
            return split;
        }
    }

}

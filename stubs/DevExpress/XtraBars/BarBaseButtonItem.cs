// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>A button item; with the Check style a click toggles <see cref="Down"/>.</summary>
    public class BarBaseButtonItem : BarItem
    {
        private bool _down;

        public BarBaseButtonItem() { }
        public BarBaseButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get => _down; set { _down = value; UpdateViews(); } }
        public bool AllowAllUp { get; set; } = true;

        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
                Down = !Down;
            base.OnClick(link);
        }

        protected override void ApplyTo(ToolStripItem view)
        {
            base.ApplyTo(view);
            if (view is ToolStripButton button)
                button.Checked = Down;
            else if (view is ToolStripMenuItem menuItem)
                menuItem.Checked = Down;
        }
    }

}

// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>An item with a check state: a click toggles <see cref="Checked"/> (raising CheckedChanged), then ItemClick.</summary>
    public class BarCheckItem : BarBaseButtonItem
    {
        private bool _checked;

        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool isChecked) : base(manager, null) { _checked = isChecked; }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                UpdateViews();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public bool BindableChecked { get => Checked; set => Checked = value; }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        public event ItemClickEventHandler CheckedChanged;

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            RaiseItemClick(link);
        }

        protected override void ApplyTo(ToolStripItem view)
        {
            base.ApplyTo(view);
            if (view is ToolStripButton button)
                button.Checked = Checked;
            else if (view is ToolStripMenuItem menuItem)
                menuItem.Checked = Checked;
        }
    }

}

// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A radio button for each of Properties.Items; the edit value is the checked item's value. Checking
    /// another item (by the user or by setting EditValue) raises SelectedIndexChanged, except while the
    /// properties are being initialized.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> _buttons = new List<RadioButton>();
        private int _selectedIndex = -1;

        public RadioGroup() { }
        public DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup Properties => (DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup)RepositoryItem;
        protected override DevExpress.XtraEditors.Repository.RepositoryItem CreateRepositoryItem() => new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
        /// <summary>
        /// StyleController is only held here, whereas in DevExpress a style controller supplies the
        /// editor's look.
        /// </summary>
        public new DevExpress.XtraLayout.LayoutControl StyleController { get; set; }
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// AutoSizeInLayoutControl is only held here, whereas DevExpress uses it to size the group
        /// to its items inside a layout control.
        /// </summary>
        public bool AutoSizeInLayoutControl { get; set; }
        public new DevExpress.Utils.SuperToolTip SuperTip { get; set; }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_buttons.Count == Properties.Items.Count && _buttons.Select(b => b.Tag).SequenceEqual(Properties.Items))
                return;
            foreach (RadioButton button in _buttons)
                button.Dispose();
            _buttons.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                RadioButton button = new RadioButton { Text = item.Description, Tag = item, AutoCheck = true };
                button.CheckedChanged += (s, e) => { if (button.Checked) SetEditValueFromEditor(item.Value); };
                _buttons.Add(button);
                Controls.Add(button);
            }
            ShowEditValue();
            PerformLayout();
        }

        protected override void ShowEditValue()
        {
            for (int i = 0; i < _buttons.Count; i++)
                _buttons[i].Checked = Equals(Properties.Items[i].Value, EditValue);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = Properties.Items.IndexOf(Properties.Items.FirstOrDefault(i => Equals(i.Value, EditValue)));
            if (index == _selectedIndex)
                return;
            _selectedIndex = index;
            if (!Properties.IsLoading)
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Lays the buttons out in Properties.Columns columns (0: one column when they fit under each other, else one row).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int count = _buttons.Count;
            if (count == 0)
                return;
            int columns = Properties.Columns > 0 ? Properties.Columns : ClientSize.Height >= count * 20 ? 1 : count;
            int rows = (count + columns - 1) / columns;
            int width = ClientSize.Width / columns, height = ClientSize.Height / rows;
            for (int i = 0; i < count; i++)
                _buttons[i].Bounds = new Rectangle(i % columns * width + 4, i / columns * height, width - 4, height);
        }
    }

}

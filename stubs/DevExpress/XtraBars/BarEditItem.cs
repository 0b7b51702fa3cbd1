// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>An editor in a bar: a Windows Forms control chosen by the kind of <see cref="Edit"/> (combo box, spin
    /// box, date picker, else a text box; the check and grid look-up editors for theirs), whose value is <see cref="EditValue"/>.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private bool _showing;

        public BarEditItem() { }
        public BarEditItem(BarManager manager) : base(manager) { }
        public BarEditItem(BarManager manager, RepositoryItem edit) : base(manager) { Edit = edit; }

        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public Size Size { get; set; }
        public DevExpress.Utils.HorzAlignment CaptionAlignment { get; set; }
        public int CaptionToEditorIndent { get; set; }

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                UpdateViews();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            Control editor;
            switch (Edit)
            {
                case RepositoryItemComboBox combo:
                    ComboBox box = new ComboBox { DropDownStyle = combo.TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
                    foreach (object item in combo.Items)
                        box.Items.Add(item);
                    box.SelectedIndexChanged += (s, e) => TakeValue(box.SelectedItem ?? box.Text);
                    box.TextChanged += (s, e) => { if (box.DropDownStyle == ComboBoxStyle.DropDown) TakeValue(box.Text); };
                    editor = box;
                    break;
                case RepositoryItemSpinEdit spin:
                    NumericUpDown number = new NumericUpDown { Increment = spin.Increment == 0 ? 1 : spin.Increment, DecimalPlaces = spin.IsFloatValue ? 2 : 0 };
                    number.Minimum = spin.MinValue == spin.MaxValue ? decimal.MinValue : spin.MinValue;
                    number.Maximum = spin.MinValue == spin.MaxValue ? decimal.MaxValue : spin.MaxValue;
                    number.ValueChanged += (s, e) => TakeValue(number.Value);
                    editor = number;
                    break;
                case RepositoryItemDateEdit _:
                    DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
                    picker.ValueChanged += (s, e) => TakeValue(picker.Value);
                    editor = picker;
                    break;
                case RepositoryItemCheckEdit _:
                case RepositoryItemGridLookUpEdit _:
                    // The editor of the repository item's kind, which raises the item's events as its own.
                    DevExpress.XtraEditors.BaseEdit edit = Edit is RepositoryItemCheckEdit ? new DevExpress.XtraEditors.CheckEdit() : (DevExpress.XtraEditors.BaseEdit)new DevExpress.XtraEditors.GridLookUpEdit();
                    edit.UseRepositoryItem(Edit);
                    if (edit is DevExpress.XtraEditors.CheckEdit check)
                        check.Text = Caption;
                    edit.EditValueChanged += (s, e) => TakeValue(edit.EditValue);
                    editor = edit;
                    break;
                default:
                    TextBox text = new TextBox();
                    text.TextChanged += (s, e) => TakeValue(text.Text);
                    editor = text;
                    break;
            }
            editor.Width = EditWidth > 0 ? EditWidth : 100;
            return new ToolStripControlHost(editor) { AutoSize = false, Width = editor.Width, Height = editor.Height };
        }

        private void TakeValue(object value)
        {
            if (!_showing)
                EditValue = value;
        }

        protected override void ApplyTo(ToolStripItem view)
        {
            // Showing the caption sets the editor's text too, which is not a value the user typed.
            _showing = true;
            try
            {
                base.ApplyTo(view);
            }
            finally
            {
                _showing = false;
            }
            if (!(view is ToolStripControlHost host))
                return;
            _showing = true;
            try
            {
                switch (host.Control)
                {
                    case ComboBox box:
                        if (box.Items.Contains(_editValue ?? string.Empty))
                            box.SelectedItem = _editValue;
                        else
                            box.Text = _editValue?.ToString() ?? string.Empty;
                        break;
                    case NumericUpDown number:
                        if (_editValue != null && decimal.TryParse(Convert.ToString(_editValue, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal d))
                            number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, d));
                        break;
                    case DateTimePicker picker:
                        if (_editValue is DateTime date && date >= picker.MinDate && date <= picker.MaxDate)
                            picker.Value = date;
                        break;
                    case DevExpress.XtraEditors.BaseEdit edit:
                        // Showing the item's value is no edit: the repository item raises no events meanwhile.
                        Edit.BeginInit();
                        try
                        {
                            edit.EditValue = _editValue;
                        }
                        finally
                        {
                            Edit.EndInit();
                        }
                        break;
                    case TextBox text:
                        text.Text = _editValue?.ToString() ?? string.Empty;
                        break;
                }
            }
            finally
            {
                _showing = false;
            }
        }
    }

}

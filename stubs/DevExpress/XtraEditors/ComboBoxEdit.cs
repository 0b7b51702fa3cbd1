// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A drop-down list editor: a <see cref="ComboBox"/> filled from Properties.Items.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private ComboBox Combo => (ComboBox)InnerControl;

        public ComboBoxEdit()
        {
            Combo.SelectedIndexChanged += (s, e) =>
            {
                SetEditValueFromEditor(Combo.SelectedItem);
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                Properties.RaiseSelectedIndexChanged(this);
            };
            // The value RaiseQueryPopUp returns is dropped here, so a QueryPopUp handler that
            // cancels does not keep this list from opening, unlike DevExpress, where a cancelled
            // QueryPopUp stops the popup.
            Combo.DropDown += (s, e) => RaiseQueryPopUp();
            Combo.DropDownClosed += (s, e) => RaiseClosed();
        }

        protected override Control CreateEditorControl() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
        protected override bool ShowsEditorButtons => false;

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();

        public event EventHandler SelectedIndexChanged;

        public object SelectedItem
        {
            get => Combo.SelectedItem;
            set => EditValue = value;
        }

        public int SelectedIndex
        {
            get => Combo.SelectedIndex;
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        protected override void ShowEditValue()
        {
            int index = EditValue == null ? -1 : Properties.Items.IndexOf(EditValue);
            if (index < 0 && EditValue != null)
                index = Properties.Items.Cast<object>().ToList().FindIndex(i => Equals(Convert.ToString(i), Convert.ToString(EditValue)));
            if (index >= 0 && Combo.DropDownStyle == ComboBoxStyle.DropDownList || index >= 0)
                Combo.SelectedIndex = index;
            else
            {
                Combo.SelectedIndex = -1;
                Combo.Text = EditValue == null ? string.Empty : Convert.ToString(EditValue);
            }
        }

        protected override object ParseEditText(string text)
        {
            // Typed text that names an item stands for that item.
            object item = Properties.Items.Cast<object>().FirstOrDefault(i => Convert.ToString(i) == text);
            return item ?? (Combo.DropDownStyle == ComboBoxStyle.DropDownList ? EditValue : text);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            object value = EditValue;
            Combo.BeginUpdate();
            Combo.Items.Clear();
            Combo.Items.AddRange(Properties.Items.Cast<object>().ToArray());
            Combo.EndUpdate();
            Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (value != null)
                ShowEditValue();
        }
    }
}

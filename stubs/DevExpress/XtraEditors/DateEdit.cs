// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A date editor: a <see cref="DateTimePicker"/> inside; an empty value shows no date.</summary>
    public class DateEdit : PopupBaseEdit
    {
        private DateTimePicker Picker => (DateTimePicker)InnerControl;

        public DateEdit()
        {
            Picker.ValueChanged += (s, e) =>
            {
                if (Picker.Checked)
                    SetEditValueFromEditor(Picker.Value);
            };
            Picker.DropDown += (s, e) => RaiseQueryPopUp();
            Picker.CloseUp += (s, e) => RaiseClosed();
        }

        protected override Control CreateEditorControl() => new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = false };
        protected override bool ShowsEditorButtons => false;

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();

        public event EventHandler DateTimeChanged;

        /// <summary>The date shown; DateTime.MinValue when empty.</summary>
        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }

        protected override object ParseEditText(string text) => EditValue;

        protected override void ShowEditValue()
        {
            if (EditValue is DateTime d)
            {
                Picker.CustomFormat = null;
                Picker.Format = DateTimePickerFormat.Short;
                Picker.Value = d < Picker.MinDate ? Picker.MinDate : d > Picker.MaxDate ? Picker.MaxDate : d;
            }
            else
            {
                // No date: an empty picker.
                Picker.Format = DateTimePickerFormat.Custom;
                Picker.CustomFormat = " ";
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            DateTimeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemDateEdit p = Properties;
            Picker.MinDate = p.MinValue > DateTimePicker.MinimumDateTime ? p.MinValue : DateTimePicker.MinimumDateTime;
            Picker.MaxDate = p.MaxValue > Picker.MinDate && p.MaxValue < DateTimePicker.MaximumDateTime ? p.MaxValue : DateTimePicker.MaximumDateTime;
            // A read-only DevExpress editor stays focusable and is not greyed; here the picker is
            // disabled instead.
            Picker.Enabled = !p.ReadOnly;
            ShowEditValue();
        }
    }
}

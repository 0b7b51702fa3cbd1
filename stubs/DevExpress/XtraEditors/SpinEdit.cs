// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A number editor: a <see cref="NumericUpDown"/> inside.</summary>
    public class SpinEdit : BaseSpinEdit
    {
        private NumericUpDown Spin => (NumericUpDown)InnerControl;

        public SpinEdit()
        {
            EditValue = 0m;
            Spin.ValueChanged += (s, e) => SetEditValueFromEditor(Spin.Value);
        }

        protected override Control CreateEditorControl() => new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 2 };
        protected override bool ShowsEditorButtons => false;

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();

        public event EventHandler ValueChanged;

        public decimal Value
        {
            get => ToDecimal(EditValue);
            set => EditValue = value;
        }

        private static decimal ToDecimal(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0m;
            try
            {
                return Convert.ToDecimal(value);
            }
            catch (FormatException)
            {
                return 0m;
            }
        }

        protected override object ParseEditText(string text) => EditValue;

        protected override void ShowEditValue()
        {
            decimal value = ToDecimal(EditValue);
            Spin.Value = Math.Min(Spin.Maximum, Math.Max(Spin.Minimum, value));
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseValueChanged(this);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemSpinEdit p = Properties;
            bool limited = p.MinValue != p.MaxValue;
            Spin.Minimum = limited ? p.MinValue : decimal.MinValue;
            Spin.Maximum = limited ? p.MaxValue : decimal.MaxValue;
            Spin.Increment = p.Increment;
            Spin.DecimalPlaces = p.IsFloatValue ? Math.Max(2, Scale(p.Increment)) : 0;
            // A read-only NumericUpDown only stops typing: its up and down buttons and arrow keys
            // still change the value. A read-only DevExpress spin editor lets the user change
            // nothing.
            Spin.ReadOnly = p.ReadOnly;
            ShowEditValue();
        }

        private static int Scale(decimal d) => (decimal.GetBits(d)[3] >> 16) & 0xFF;
    }
}

// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box (or a radio button when Properties.CheckStyle is Radio) with its caption from Properties.Caption.</summary>
    public class CheckEdit : BaseCheckEdit
    {
        private readonly CheckBox _checkBox = new CheckBox { AutoSize = false, AutoCheck = true, TextAlign = ContentAlignment.MiddleLeft };

        public CheckEdit()
        {
            EditValue = false;
            _checkBox.CheckStateChanged += (s, e) => SetEditValueFromEditor(ValueOf(_checkBox.CheckState));
            HostInnerControl(_checkBox);
            Size = new Size(75, 20);
        }

        protected internal override Control InnerControl => _checkBox;

        public RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get => CheckState == CheckState.Checked;
            set => CheckState = value ? CheckState.Checked : CheckState.Unchecked;
        }

        public CheckState CheckState
        {
            get => StateOf(EditValue);
            set => EditValue = ValueOf(value);
        }

        public override string Text
        {
            get => Properties.Caption;
            set => Properties.Caption = value;
        }

        private object ValueOf(CheckState state)
        {
            RepositoryItemCheckEdit p = Properties;
            switch (state)
            {
                case CheckState.Checked: return p.ValueChecked;
                case CheckState.Unchecked: return p.ValueUnchecked;
                default: return p.ValueGrayed;
            }
        }

        private CheckState StateOf(object value)
        {
            RepositoryItemCheckEdit p = Properties;
            if (Same(value, p.ValueChecked))
                return CheckState.Checked;
            if (Same(value, p.ValueUnchecked) || !p.AllowGrayed)
                return CheckState.Unchecked;
            return CheckState.Indeterminate;
        }

        private static bool Same(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            return Convert.ToString(a) == Convert.ToString(b);
        }

        protected override void ShowEditValue()
        {
            _checkBox.CheckState = StateOf(EditValue);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                // Check editors of one radio group in one container: only one is checked.
                foreach (Control sibling in Parent.Controls)
                {
                    if (sibling != this && sibling is CheckEdit other && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
                }
            }
            _checkBox.AutoCheck = !Properties.ReadOnly && !(Properties.RadioGroupIndex >= 0 && Checked);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            _checkBox.Text = Properties.Caption;
            _checkBox.ThreeState = Properties.AllowGrayed;
            _checkBox.AutoCheck = !Properties.ReadOnly && !(Properties.RadioGroupIndex >= 0 && Checked);
            _checkBox.Appearance = System.Windows.Forms.Appearance.Normal;
            Properties.Appearance.ApplyTo(_checkBox);
            ShowEditValue();
        }
    }
}

// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { }

        private decimal _increment = 1m, _minValue, _maxValue;
        private bool _isFloatValue = true;
        public decimal Increment { get => _increment; set { _increment = value; OnPropertiesChanged(); } }
        /// <summary>The smallest value; when it equals <see cref="MaxValue"/> the value is not limited.</summary>
        public decimal MinValue { get => _minValue; set { _minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get => _maxValue; set { _maxValue = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get => _isFloatValue; set { _isFloatValue = value; OnPropertiesChanged(); } }

        public event EventHandler ValueChanged;
        internal void RaiseValueChanged(object sender)
        {
            if (!IsLoading)
                ValueChanged?.Invoke(sender, EventArgs.Empty);
        }
    }
}

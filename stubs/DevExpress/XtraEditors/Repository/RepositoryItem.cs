// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor, shared by a standalone editor and by grid columns that edit with it.</summary>
    public class RepositoryItem : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        private DevExpress.Utils.FormatInfo _displayFormat;
        public DevExpress.Utils.FormatInfo DisplayFormat { get => _displayFormat ??= new DevExpress.Utils.FormatInfo(); set => _displayFormat = value; }
        private DevExpress.Utils.FormatInfo _editFormat;
        public DevExpress.Utils.FormatInfo EditFormat { get => _editFormat ??= new DevExpress.Utils.FormatInfo(); set => _editFormat = value; }
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;

        private bool _readOnly;
        public bool ReadOnly { get => _readOnly; set { _readOnly = value; OnPropertiesChanged(); } }

        /// <summary>Raised when a setting the owning editor shows has changed.</summary>
        internal event EventHandler PropertiesChanged;
        protected void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);

        public event EventHandler EditValueChanged;
        internal void RaiseEditValueChanged(object sender)
        {
            if (!IsLoading)
                EditValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        private int _initCount;

        /// <summary>True between BeginInit and EndInit: the editor raises none of its own events while its settings load.</summary>
        public bool IsLoading => _initCount > 0;

        public virtual void BeginInit() => _initCount++;

        public virtual void EndInit()
        {
            if (_initCount > 0)
                _initCount--;
            OnPropertiesChanged();
        }

        /// <summary>Formats a value for display the way <see cref="DisplayFormat"/> says.</summary>
        public virtual string GetDisplayText(object value) => DisplayFormat.Format(value);
    }
}

// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor of one value (<see cref="EditValue"/>) with the settings in its repository item.</summary>
    public class BaseEdit : BaseControl
    {
        private object _editValue;
        private bool _showing;
        private RepositoryItem _repositoryItem;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>The settings object (the derived editors show it as their Properties).</summary>
        internal RepositoryItem RepositoryItem
        {
            get
            {
                if (_repositoryItem == null)
                {
                    _repositoryItem = CreateRepositoryItem();
                    _repositoryItem.PropertiesChanged += (s, e) => ApplyProperties();
                }
                return _repositoryItem;
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();

        /// <summary>Makes the editor edit with the given settings, whose events it then raises (an editor in a bar edits
        /// with the bar item's repository item).</summary>
        internal void UseRepositoryItem(RepositoryItem item)
        {
            _repositoryItem = item;
            EventHandler changed = (s, e) => ApplyProperties();
            item.PropertiesChanged += changed;
            // The item outlives the editor (a bar item's menu makes new editors each time it opens).
            Disposed += (s, e) => item.PropertiesChanged -= changed;
            ApplyProperties();
        }

        /// <summary>Shows the settings; what the inner control shows meanwhile (a spin's value kept within its new
        /// limits) is no value the user entered.</summary>
        private void ApplyProperties()
        {
            bool showing = _showing;
            _showing = true;
            try
            {
                OnPropertiesChanged();
            }
            finally
            {
                _showing = showing;
            }
        }

        /// <summary>The manager of the bar that shows the editor: the editor is its ActiveEditor while it raises its events.</summary>
        internal DevExpress.XtraBars.BarManager BarManager { get; set; }

        /// <summary>Called when a setting in the repository item changed: the editor updates what it shows.</summary>
        protected virtual void OnPropertiesChanged() { }

        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                _showing = true;
                try
                {
                    ShowEditValue();
                }
                finally
                {
                    _showing = false;
                }
                RaiseEditValueChangedAsActiveEditor();
            }
        }

        /// <summary>Shows <see cref="EditValue"/> in the inner control.</summary>
        protected virtual void ShowEditValue() { }

        /// <summary>Takes a value the user entered in the inner control.</summary>
        protected void SetEditValueFromEditor(object value)
        {
            if (_showing || Equals(_editValue, value))
                return;
            _editValue = value;
            RaiseEditValueChangedAsActiveEditor();
        }

        private void RaiseEditValueChangedAsActiveEditor()
        {
            BaseEdit active = BarManager?.ActiveEditor;
            if (BarManager != null)
                BarManager.ActiveEditor = this;
            try
            {
                OnEditValueChanged();
            }
            finally
            {
                if (BarManager != null)
                    BarManager.ActiveEditor = active;
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            RepositoryItem.RaiseEditValueChanged(this);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnPropertiesChanged();
        }
    }
}

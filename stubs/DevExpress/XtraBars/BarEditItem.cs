// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>An editor in a bar: the editor of the kind of <see cref="Edit"/> (a text editor when it has none), whose
    /// value is <see cref="EditValue"/>.</summary>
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
            // The editor of the repository item's kind, which raises the item's events as its own.
            DevExpress.XtraEditors.BaseEdit edit;
            switch (Edit)
            {
                case RepositoryItemCheckEdit _: edit = new DevExpress.XtraEditors.CheckEdit(); break;
                case RepositoryItemGridLookUpEdit _: edit = new DevExpress.XtraEditors.GridLookUpEdit(); break;
                case RepositoryItemComboBox _: edit = new DevExpress.XtraEditors.ComboBoxEdit(); break;
                case RepositoryItemSpinEdit _: edit = new DevExpress.XtraEditors.SpinEdit(); break;
                case RepositoryItemDateEdit _: edit = new DevExpress.XtraEditors.DateEdit(); break;
                case RepositoryItemRadioGroup _: edit = new DevExpress.XtraEditors.RadioGroup(); break;
                default: edit = new DevExpress.XtraEditors.TextEdit(); break;
            }
            if (Edit != null)
                edit.UseRepositoryItem(Edit);
            if (edit is DevExpress.XtraEditors.CheckEdit check)
                check.Text = Caption;
            edit.BarManager = Manager;
            edit.EditValueChanged += (s, e) => TakeValue(edit.EditValue);
            edit.Width = EditWidth > 0 ? EditWidth : 100;
            if (EditHeight > 0)
                edit.Height = EditHeight;
            return new ToolStripControlHost(edit) { AutoSize = false, Width = edit.Width, Height = edit.Height };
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
                // Showing the item's value is no edit: the repository item raises no events meanwhile.
                DevExpress.XtraEditors.BaseEdit edit = (DevExpress.XtraEditors.BaseEdit)host.Control;
                edit.RepositoryItem.BeginInit();
                try
                {
                    edit.EditValue = _editValue;
                }
                finally
                {
                    edit.RepositoryItem.EndInit();
                }
            }
            finally
            {
                _showing = false;
            }
        }
    }

}

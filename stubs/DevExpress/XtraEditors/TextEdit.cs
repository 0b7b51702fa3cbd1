// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A one-line text editor: a <see cref="TextBox"/> inside (derived editors put another control there).</summary>
    public class TextEdit : BaseEdit
    {
        private readonly Control _editor;

        public TextEdit()
        {
            _editor = CreateEditorControl();
            if (_editor is TextBox textBox)
                textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _editor.TextChanged += (s, e) =>
            {
                OnTextChanged(e);
                SetEditValueFromEditor(ParseEditText(_editor.Text));
            };
            HostInnerControl(_editor);
            Size = new Size(100, 20);
        }

        /// <summary>Makes the control the value is edited in (called from the constructor).</summary>
        protected virtual Control CreateEditorControl() => new DevExpress.XtraEditors.Mask.TextBoxMaskBox();

        protected internal override Control InnerControl => _editor;

        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();

        /// <summary>The text box the user types in (null when the editor has no text box).</summary>
        public DevExpress.XtraEditors.Mask.TextBoxMaskBox MaskBox => _editor as DevExpress.XtraEditors.Mask.TextBoxMaskBox;

        public override string Text
        {
            get => _editor.Text;
            set => _editor.Text = value;
        }

        /// <summary>Turns the typed text into the edit value (the text itself for a text editor).</summary>
        protected virtual object ParseEditText(string text) => text;

        protected override void ShowEditValue()
        {
            _editor.Text = FormatEditValue(EditValue);
        }

        protected virtual string FormatEditValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            return value is string s ? s : Properties.EditFormat.Format(value);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_editor is TextBox textBox)
            {
                textBox.ReadOnly = Properties.ReadOnly;
                textBox.CharacterCasing = Properties.CharacterCasing;
            }
        }

        public void DeselectAll() => MaskBox?.DeselectAll();
        public void SelectAll() => MaskBox?.SelectAll();
    }
}

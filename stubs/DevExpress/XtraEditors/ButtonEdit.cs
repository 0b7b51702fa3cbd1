// Stand-in for DevExpress (DevExpress.XtraEditors): plain Windows Forms in place of the vendor library.

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A text editor with buttons at its right (<see cref="RepositoryItemButtonEdit.Buttons"/>).</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttonPanel;

        public ButtonEdit()
        {
            _buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(_buttonPanel);
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)RepositoryItem;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

        /// <summary>Whether the editor shows the buttons of <see cref="RepositoryItemButtonEdit.Buttons"/> (the spin and date editors have their own).</summary>
        protected virtual bool ShowsEditorButtons => true;

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (MaskBox != null)
                MaskBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            if (_buttonPanel == null)
                return;
            _buttonPanel.Controls.Clear();
            if (!ShowsEditorButtons)
                return;
            foreach (EditorButton button in Properties.Buttons)
            {
                if (!button.Visible)
                    continue;
                EditorButton current = button;
                Button b = new Button { Text = button.DisplayText, Width = 22, Height = Math.Max(18, Height), Margin = Padding.Empty, Enabled = button.Enabled, FlatStyle = FlatStyle.System };
                b.Click += (s, e) => PerformButtonClick(current);
                if (!string.IsNullOrEmpty(button.ToolTip))
                    DevExpress.Utils.ToolTipController.DefaultController.SetToolTipText(b, button.ToolTip);
                _buttonPanel.Controls.Add(b);
            }
        }

        /// <summary>Raises ButtonClick for one of the buttons.</summary>
        public virtual void PerformButtonClick(EditorButton button) => Properties.RaiseButtonClick(this, button);
    }
}

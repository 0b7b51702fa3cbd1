/*
 * A modal dialog that shows pasted AI text read-only, asks for a template name and shows how many
 * free AI uses remain. The constructor that takes the text fills the memo and a default name.
 * Create Template checks both fields and only then closes with OK, after which the caller reads
 * TemplateName and AIOutputText.
 */
using System;
using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.Licensing;
using JalveVel.Properties;

namespace JalveVel.Controls
{
    /// <summary>
    /// Modal dialog to paste the AI Template Builder's text, preview it and name the template the
    /// Excel Templates page makes from it. On OK the caller reads TemplateName and AIOutputText.
    /// </summary>
    internal class PasteAITemplateForm : DevExpress.XtraEditors.XtraForm
    {
        private const string NoteText = "Name the template and click 'Create Template'. The template is saved to My Templates and selected in the template list.";

        private System.ComponentModel.IContainer components = null;

        private CustomNotePanel notePanel;
        private TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl labelTemplateName;
        internal DevExpress.XtraEditors.TextEdit txtTemplateName;
        private DevExpress.XtraEditors.LabelControl labelUsage;
        private DevExpress.XtraEditors.TextEdit txtUsage;
        private DevExpress.XtraEditors.LabelControl labelCode;
        private DevExpress.XtraEditors.MemoEdit memoCode;
        private Panel panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnCreate;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        /// <summary>
        /// Trimmed, as the name check validates it.
        /// </summary>
        public string TemplateName => txtTemplateName.Text.Trim();

        /// <summary>
        /// Exactly the text passed to the constructor; the memo is read-only, so the user cannot
        /// change it.
        /// </summary>
        public string AIOutputText => memoCode.Text;

        public PasteAITemplateForm()
        {
            this.InitializeComponent();
            this.Icon = Resources.AppIcon;
            SetUsageDisplay();
        }

        public PasteAITemplateForm(string clipboardText)
            : this()
        {
            // A null clipboard text becomes empty, which Create Template then refuses.
            this.memoCode.Text = clipboardText ?? string.Empty;
            this.txtTemplateName.Text = "AI Template";
        }

        private void SetUsageDisplay()
        {
            // A subscription takes priority over the free-use counter; when usage can't be tracked
            // no count is shown.
            if (Licenser.HasActiveSubscription)
            {
                this.txtUsage.Text = "Unlimited - included with your subscription";
            }
            else if (AITemplateUsageTracker.CanTrackUsage)
            {
                int max = AITemplateUsageTracker.MaxFreeUses;
                // Clamped so overuse never shows a negative count: with 5 allowed and 7 used it
                // reads "0 of 5 free uses remaining".
                int remaining = Math.Max(0, max - AITemplateUsageTracker.GetUsageCount());
                this.txtUsage.Text = $"{remaining} of {max} free uses remaining";
            }
        }

        /// <summary>
        /// Create Template has no DialogResult of its own, so a failed check keeps the form open;
        /// Enter also reaches here through AcceptButton.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // A whitespace-only name fails here, while a name with padding passes and is read
            // trimmed through TemplateName.
            if (string.IsNullOrWhiteSpace(this.txtTemplateName.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Template name is required.", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtTemplateName.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(this.memoCode.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Template text cannot be empty.", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Setting OK closes the modal dialog; Cancel closes through its own DialogResult
            // without these checks.
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            notePanel = new CustomNotePanel();
            tableLayoutPanel = new TableLayoutPanel();
            labelTemplateName = new DevExpress.XtraEditors.LabelControl();
            txtTemplateName = new DevExpress.XtraEditors.TextEdit();
            labelUsage = new DevExpress.XtraEditors.LabelControl();
            txtUsage = new DevExpress.XtraEditors.TextEdit();
            labelCode = new DevExpress.XtraEditors.LabelControl();
            memoCode = new DevExpress.XtraEditors.MemoEdit();
            panelButtons = new Panel();
            btnCreate = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            tableLayoutPanel.SuspendLayout();
            panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(notePanel, 0, 0);
            tableLayoutPanel.SetColumnSpan(notePanel, 2);
            tableLayoutPanel.Controls.Add(labelTemplateName, 0, 1);
            tableLayoutPanel.Controls.Add(txtTemplateName, 1, 1);
            tableLayoutPanel.Controls.Add(labelUsage, 0, 2);
            tableLayoutPanel.Controls.Add(txtUsage, 1, 2);
            tableLayoutPanel.Controls.Add(labelCode, 0, 3);
            tableLayoutPanel.Controls.Add(memoCode, 1, 3);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // notePanel
            // 
            notePanel.Dock = DockStyle.Fill;
            notePanel.Height = 48;
            notePanel.Name = "notePanel";
            notePanel.Text = NoteText;
            // 
            // labelTemplateName
            // 
            labelTemplateName.Name = "labelTemplateName";
            labelTemplateName.Text = "Template Name:";
            // 
            // txtTemplateName
            // 
            txtTemplateName.Dock = DockStyle.Fill;
            txtTemplateName.Name = "txtTemplateName";
            // 
            // labelUsage
            // 
            labelUsage.Name = "labelUsage";
            labelUsage.Text = "AI Generator:";
            // 
            // txtUsage
            // 
            txtUsage.Dock = DockStyle.Fill;
            txtUsage.Name = "txtUsage";
            txtUsage.Properties.ReadOnly = true;
            // 
            // labelCode
            // 
            labelCode.Name = "labelCode";
            labelCode.Text = "Template Text:";
            // 
            // memoCode
            // 
            memoCode.Dock = DockStyle.Fill;
            memoCode.Name = "memoCode";
            memoCode.Properties.ReadOnly = true;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnCreate);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 44;
            panelButtons.Name = "panelButtons";
            // 
            // btnCreate
            // 
            btnCreate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCreate.Location = new Point(436, 10);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new Size(120, 26);
            btnCreate.Text = "Create Template";
            btnCreate.Click += btnCreate_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(562, 10);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 26);
            btnCancel.Text = "Cancel";
            // 
            // PasteAITemplateForm
            // 
            this.AcceptButton = btnCreate;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(664, 480);
            this.Controls.Add(tableLayoutPanel);
            this.Controls.Add(panelButtons);
            this.Name = "PasteAITemplateForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Paste AI Template";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

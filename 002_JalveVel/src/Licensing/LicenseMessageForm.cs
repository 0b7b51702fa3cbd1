/*
 * Lays out a fixed-size dialog with a large heading, a message and one Close button. Subclasses
 * pass both texts to the protected constructor, and Message lets the text change afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Resources = JalveVel.Properties.Resources;

namespace JalveVel.Licensing
{
    /// <summary>
    /// The layout shared by the dialogs that tell the user their licence does not cover what they
    /// asked for: a heading, the message and a Close button.
    /// </summary>
    public abstract class LicenseMessageForm : XtraForm
    {
        private IContainer components;
        private LabelControl lblHeading;
        private LabelControl lblMessage;
        private SimpleButton btnClose;

        protected LicenseMessageForm(string heading, string message)
        {
            InitializeComponent();
            this.Icon = Resources.AppIcon;
            lblHeading.Text = heading;
            lblMessage.Text = message;
        }

        /// <summary>
        /// The message shown under the heading.
        /// </summary>
        public string Message
        {
            // Reads and writes the label directly, so a change shows at once on an open form.
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>
        /// Close is both the AcceptButton and the CancelButton, so Enter, Esc and a click all end
        /// the dialog with OK, and callers cannot tell them apart.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblHeading = new LabelControl();
            lblMessage = new LabelControl();
            btnClose = new SimpleButton();
            SuspendLayout();
            // 
            // lblHeading
            // 
            lblHeading.Appearance.Font = new Font("Calibri", 16F);
            lblHeading.Appearance.Options.UseFont = true;
            lblHeading.AutoSize = false;
            lblHeading.Font = new Font("Calibri", 16F);
            lblHeading.Location = new Point(20, 16);
            lblHeading.Name = "lblHeading";
            lblHeading.Size = new Size(400, 30);
            lblHeading.TabIndex = 0;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = false;
            lblMessage.Location = new Point(20, 56);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(400, 80);
            lblMessage.TabIndex = 1;
            // 
            // btnClose
            // 
            btnClose.Location = new Point(340, 146);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(80, 28);
            btnClose.TabIndex = 2;
            btnClose.Text = "Close";
            btnClose.Click += BtnClose_Click;
            // 
            // LicenseMessageForm
            // 
            AcceptButton = btnClose;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = btnClose;
            ClientSize = new Size(440, 190);
            Controls.Add(lblHeading);
            Controls.Add(lblMessage);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseMessageForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "JalveVel PRO";
            ResumeLayout(false);
        }
    }
}

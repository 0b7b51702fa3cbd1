/*
 * Displays the agreement text from resources in a read-only memo, with Accept and Decline buttons
 * below it. Only Accept writes to settings, and the dialog result tells the caller which button
 * closed the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Properties;
using Serilog;
using Resources = JalveVel.Properties.Resources;

namespace JalveVel.Licensing
{
    /// <summary>
    /// Shows the licence agreement at the first start; accepting it is saved in
    /// LoginSettings.EULAAccepted, and closing the form any other way leaves it unaccepted.
    /// </summary>
    public class EULAForm : XtraForm
    {
        private IContainer components;
        private MemoEdit memoEULA;
        private PanelControl panelButtons;
        private LabelControl lblQuestion;
        private SimpleButton btnAccept;
        private SimpleButton btnDecline;

        public EULAForm()
        {
            InitializeComponent();
            this.Icon = Resources.AppIcon;
            memoEULA.Text = Resources.EULA;
        }

        private void BtnAccept_Click(object sender, EventArgs e)
        {
            // Reload first so only the acceptance is written over the saved values.
            LoginSettings.Default.Reload();
            LoginSettings.Default.EULAAccepted = true;
            LoginSettings.Default.Save();
            Log.Information("EULA accepted");

            // Setting DialogResult before Close is what a ShowDialog caller reads back: OK after
            // accepting, Cancel after declining.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnDecline_Click(object sender, EventArgs e)
        {
            Log.Information("EULA declined");
            this.DialogResult = DialogResult.Cancel;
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

        /// <summary>
        /// Enter clicks Accept and Esc clicks Decline through AcceptButton and CancelButton. The
        /// memo is added before the bottom-docked panel, so the panel docks first and the memo
        /// fills only the space above it.
        /// </summary>
        private void InitializeComponent()
        {
            memoEULA = new MemoEdit();
            panelButtons = new PanelControl();
            lblQuestion = new LabelControl();
            btnAccept = new SimpleButton();
            btnDecline = new SimpleButton();
            ((ISupportInitialize)memoEULA.Properties).BeginInit();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // memoEULA
            // 
            memoEULA.Dock = DockStyle.Fill;
            memoEULA.Location = new Point(0, 0);
            memoEULA.Name = "memoEULA";
            memoEULA.Properties.ReadOnly = true;
            memoEULA.Properties.ScrollBars = ScrollBars.Vertical;
            memoEULA.Size = new Size(584, 401);
            memoEULA.TabIndex = 0;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(lblQuestion);
            panelButtons.Controls.Add(btnAccept);
            panelButtons.Controls.Add(btnDecline);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 401);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(584, 60);
            panelButtons.TabIndex = 1;
            // 
            // lblQuestion
            // 
            lblQuestion.Location = new Point(12, 22);
            lblQuestion.Name = "lblQuestion";
            lblQuestion.Size = new Size(330, 16);
            lblQuestion.TabIndex = 0;
            lblQuestion.Text = "Do you accept the terms of the license agreement?";
            // 
            // btnAccept
            // 
            btnAccept.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAccept.Location = new Point(368, 16);
            btnAccept.Name = "btnAccept";
            btnAccept.Size = new Size(100, 28);
            btnAccept.TabIndex = 1;
            btnAccept.Text = "I Accept";
            btnAccept.Click += BtnAccept_Click;
            // 
            // btnDecline
            // 
            btnDecline.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDecline.Location = new Point(474, 16);
            btnDecline.Name = "btnDecline";
            btnDecline.Size = new Size(100, 28);
            btnDecline.TabIndex = 2;
            btnDecline.Text = "I Decline";
            btnDecline.Click += BtnDecline_Click;
            // 
            // EULAForm
            // 
            AcceptButton = btnAccept;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = btnDecline;
            ClientSize = new Size(584, 461);
            Controls.Add(memoEULA);
            Controls.Add(panelButtons);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(400, 300);
            Name = "EULAForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "JalveVel PRO - License Agreement";
            ((ISupportInitialize)memoEULA.Properties).EndInit();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

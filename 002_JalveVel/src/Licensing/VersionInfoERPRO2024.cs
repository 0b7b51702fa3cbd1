using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Core;
using JalveVel.Deployment;

namespace JalveVel.Licensing
{
    /// <summary>
    /// The version button's popup for a licensed (not trial) user: version, licence holder and
    /// Log Out.
    /// </summary>
    public class VersionInfoERPRO2024 : XtraUserControl, IPopupVersionInfoControl
    {
        private IContainer components;
        private LabelControl lblTitle;
        private LabelControl lblVersion;
        private TextEdit textEditVersion;
        private LabelControl lblLicensedTo;
        private TextEdit textEditLicensedTo;
        private LabelControl labelCopyright;
        private SimpleButton btnLogOut;

        public VersionInfoERPRO2024()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            AssemblyCopyrightAttribute[] ascp = (AssemblyCopyrightAttribute[])Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (ascp.Length > 0)
            {
                labelCopyright.Text = ascp[0].Copyright.TrimEnd('.', ' ') + ". All rights reserved.";
            }

            // The installed version key is used first; the assembly's version is the fallback only
            // when that key is null.
            string current = VelopackUpdater.InstalledVersionKey ?? VersionHelper.GetCurrentVersion().ToString();
            if (FeatureGates.BetaChannel())
                current += "  (beta channel)";
            textEditVersion.Text = current;
        }

        public void PoppingUp()
        {
            // This is skipped in the designer, so Licenser is read only at run time.
            if (!DesignMode)
            {
                textEditLicensedTo.Text = Licenser.TextLicensedTo;
            }
        }

        public void ClosingUp()
        {
        }

        private void BtnLogOut_Click(object sender, EventArgs e)
        {
            LicenseScreens.ExecuteLogout();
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
            lblTitle = new LabelControl();
            lblVersion = new LabelControl();
            textEditVersion = new TextEdit();
            lblLicensedTo = new LabelControl();
            textEditLicensedTo = new TextEdit();
            labelCopyright = new LabelControl();
            btnLogOut = new SimpleButton();
            ((ISupportInitialize)textEditVersion.Properties).BeginInit();
            ((ISupportInitialize)textEditLicensedTo.Properties).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Appearance.Font = new Font("Calibri", 16F);
            lblTitle.Appearance.Options.UseFont = true;
            lblTitle.Font = new Font("Calibri", 16F);
            lblTitle.Location = new Point(12, 10);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(300, 28);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "JalveVel PRO";
            // 
            // lblVersion
            // 
            lblVersion.Location = new Point(12, 50);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(80, 16);
            lblVersion.TabIndex = 1;
            lblVersion.Text = "Version";
            // 
            // textEditVersion
            // 
            textEditVersion.Location = new Point(100, 47);
            textEditVersion.Name = "textEditVersion";
            textEditVersion.Properties.ReadOnly = true;
            textEditVersion.Size = new Size(212, 22);
            textEditVersion.TabIndex = 2;
            // 
            // lblLicensedTo
            // 
            lblLicensedTo.Location = new Point(12, 80);
            lblLicensedTo.Name = "lblLicensedTo";
            lblLicensedTo.Size = new Size(80, 16);
            lblLicensedTo.TabIndex = 3;
            lblLicensedTo.Text = "Licensed to";
            // 
            // textEditLicensedTo
            // 
            textEditLicensedTo.Location = new Point(100, 77);
            textEditLicensedTo.Name = "textEditLicensedTo";
            textEditLicensedTo.Properties.ReadOnly = true;
            textEditLicensedTo.Size = new Size(212, 22);
            textEditLicensedTo.TabIndex = 4;
            // 
            // labelCopyright
            // 
            labelCopyright.Location = new Point(12, 114);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Size = new Size(300, 16);
            labelCopyright.TabIndex = 5;
            // 
            // btnLogOut
            // 
            btnLogOut.Location = new Point(232, 140);
            btnLogOut.Name = "btnLogOut";
            btnLogOut.Size = new Size(80, 26);
            btnLogOut.TabIndex = 6;
            btnLogOut.Text = "Log Out";
            btnLogOut.Click += BtnLogOut_Click;
            // 
            // VersionInfoERPRO2024
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(lblTitle);
            Controls.Add(lblVersion);
            Controls.Add(textEditVersion);
            Controls.Add(lblLicensedTo);
            Controls.Add(textEditLicensedTo);
            Controls.Add(labelCopyright);
            Controls.Add(btnLogOut);
            Name = "VersionInfoERPRO2024";
            Size = new Size(326, 178);
            ((ISupportInitialize)textEditVersion.Properties).EndInit();
            ((ISupportInitialize)textEditLicensedTo.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

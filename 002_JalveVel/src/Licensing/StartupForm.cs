/*
 * A startup dialog that offers three ways into the application: a trial, a subscriber login, or a
 * serial-key login. The constructor decides whether the trial section is shown, and OnLoad
 * relabels the serial-key button based on the installed license. Each login handler sets
 * DialogResult to OK, sets exactly one of the two login flags, and closes the form. The caller
 * reads the flags after the form closes. Every button is given DialogResult.Cancel in
 * InitializeComponent, so a handler that never sets OK leaves the result at Cancel.
 */
using System;
using DevExpress.XtraEditors;
using Serilog;
using JalveVel.Controls;
using JalveVel.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resources = JalveVel.Properties.Resources;

namespace JalveVel.Licensing
{
    public class StartupForm : XtraForm
    {
        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private SimpleButton btnSerialKey;
        private SimpleButton btnTry;
        private SimpleButton btnLogin;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlSerialKey;
        private DevExpress.XtraLayout.SimpleLabelItem lblSerialKey;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTrial;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;



        /// <summary>
        /// Set to true only by BtnLogin_Click, which also sets DoSerialKeyLogin to false.
        /// </summary>
        internal bool DoSubscriberLogin { get; private set; }


        /// <summary>
        /// Set to true only by the local completeSerialKeyLogin, which also clears
        /// DoSubscriberLogin.
        /// </summary>
        internal bool DoSerialKeyLogin { get; private set; }


        public StartupForm(bool showTrial)
        {
            this.InitializeComponent();
            this.Icon = Resources.AppIcon;
            if (showTrial)
            {
                layoutControlGroupTrial.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                layoutControlGroupTrial.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                // 101 is the height of layoutControlGroupTrial, so hiding it removes that space.
                // For example, MinimumSize 480 becomes 379 and ClientSize 448 becomes 347. The
                // minimum is lowered first because the old 480 minimum would stop the client area
                // from shrinking.
                this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height - 101);
                this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - 101);
            }  
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The same license check decides the click path in BtnSerialKey_Click, so the button
            // caption matches what a click will do.
            if (Licenser.HasFullSerialKeyLicense())
            {
                btnSerialKey.Text = "Use Serial Key";
                lblSerialKey.Text = "Use your installed key to login";

            }
            else
            {
                btnSerialKey.Text = "Enter Serial Key";
                lblSerialKey.Text = "If you have a license key";
            }
        }

        private void BtnTry_Click(object sender, EventArgs e)
        {
            JalveVel.Controls.WindowManager.Instance.ExecuteSignUpForTrialCommand("startupform");
        }

        private void BtnSerialKey_Click(object sender, EventArgs e)
        {
            if (Licenser.HasFullSerialKeyLicense())
            {
                try
                {
                    // If this call throws, login is not completed. The error is logged and the
                    // user is told to check the connection and retry.
                    SerialKeyLicensing.Instance.UpdateSurety();
                    completeSerialKeyLogin();
                }
                catch (Exception exc)
                {
                    Log.Error(exc, "Update Surety Error");
                    XtraMessageBox.Show(this, "Unable to verify Serial Key, please check internet connection and try again", "Error Checking Serial key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                // The entry dialog is modal. Login completes only if activation reports success
                // and the full-license check now passes.
                SerialNumberEntry serialNumberEntry = new() { ContinueAfterActivation = true };
                serialNumberEntry.ShowDialog();
                if (serialNumberEntry.ActivationSucceeded)
                {
                    if (Licenser.HasFullSerialKeyLicense())
                    {
                        completeSerialKeyLogin();
                    }
                }
            }

            // Settings are reloaded before the preference is set, so other stored values are
            // current when Save writes them back.
            void completeSerialKeyLogin()
            {
                LoginSettings.Default.Reload();
                LoginSettings.Default.AuthenticationPreference = Licenser.AuthenticationPreferenceSerialKey;
                LoginSettings.Default.Save();

                this.DialogResult = DialogResult.OK;
                DoSerialKeyLogin = true;
                DoSubscriberLogin = false;
                this.Close();
            }
        }

        /// <summary>
        /// The flags are set before Close, so they are already in place when the caller inspects
        /// the form.
        /// </summary>
        private void BtnLogin_Click(object sender, EventArgs e)
        {
            DoSubscriberLogin = true;
            DoSerialKeyLogin = false;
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

        /// <summary>
        /// The trial group sits at y 119 with height 101, which is the space the constructor
        /// removes when the trial is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            btnSerialKey = new SimpleButton();
            btnTry = new SimpleButton();
            btnLogin = new SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlSerialKey = new DevExpress.XtraLayout.LayoutControlItem();
            lblSerialKey = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutControlGroupTrial = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlSerialKey).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblSerialKey).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupTrial).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(pictureEdit1);
            layoutControl1.Controls.Add(btnSerialKey);
            layoutControl1.Controls.Add(btnTry);
            layoutControl1.Controls.Add(btnLogin);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1001, 367, 707, 674);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(380, 448);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // pictureEdit1
            // 
            pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            pictureEdit1.Location = new Point(2, 55);
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureEdit1.Size = new Size(376, 62);
            pictureEdit1.StyleController = layoutControl1;
            pictureEdit1.TabIndex = 4;
            // 
            // btnSerialKey
            // 
            btnSerialKey.Appearance.Font = new Font("Calibri", 20F);
            btnSerialKey.Appearance.Options.UseFont = true;
            btnSerialKey.DialogResult = DialogResult.Cancel;
            btnSerialKey.Location = new Point(7, 328);
            btnSerialKey.Name = "btnSerialKey";
            btnSerialKey.Size = new Size(366, 56);
            btnSerialKey.StyleController = layoutControl1;
            btnSerialKey.TabIndex = 2;
            btnSerialKey.Text = "Enter Serial Key";
            btnSerialKey.Click += BtnSerialKey_Click;
            // 
            // btnTry
            // 
            btnTry.Appearance.Font = new Font("Calibri", 20F);
            btnTry.Appearance.Options.UseFont = true;
            btnTry.DialogResult = DialogResult.Cancel;
            btnTry.Location = new Point(7, 126);
            btnTry.Name = "btnTry";
            btnTry.Size = new Size(366, 56);
            btnTry.StyleController = layoutControl1;
            btnTry.TabIndex = 0;
            btnTry.Text = "Start Free Trial";
            btnTry.Click += BtnTry_Click;
            // 
            // btnLogin
            // 
            btnLogin.Appearance.Font = new Font("Calibri", 20F);
            btnLogin.Appearance.Options.UseFont = true;
            btnLogin.DialogResult = DialogResult.Cancel;
            btnLogin.Location = new Point(7, 227);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(366, 56);
            btnLogin.StyleController = layoutControl1;
            btnLogin.TabIndex = 1;
            btnLogin.Text = "Subscriber Login";
            btnLogin.Click += BtnLogin_Click;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroup4, layoutControlGroup5, layoutControlGroupTrial, emptySpaceItem3, emptySpaceItem4, layoutControlItem3 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(380, 448);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, simpleLabelItem2 });
            layoutControlGroup4.Location = new Point(0, 220);
            layoutControlGroup4.Name = "layoutControlGroup4";
            layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            layoutControlGroup4.Size = new Size(380, 101);
            layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = btnLogin;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.MaxSize = new Size(0, 60);
            layoutControlItem2.MinSize = new Size(190, 60);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(370, 60);
            layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // simpleLabelItem2
            // 
            simpleLabelItem2.AllowHotTrack = false;
            simpleLabelItem2.AppearanceItemCaption.Font = new Font("Calibri", 12F);
            simpleLabelItem2.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            simpleLabelItem2.CustomizationFormText = "LabelsimpleLabelItem2";
            simpleLabelItem2.Location = new Point(0, 60);
            simpleLabelItem2.MaxSize = new Size(0, 31);
            simpleLabelItem2.MinSize = new Size(1, 31);
            simpleLabelItem2.Name = "simpleLabelItem2";
            simpleLabelItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            simpleLabelItem2.Size = new Size(370, 31);
            simpleLabelItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            simpleLabelItem2.Text = "Login using your subscription credentials";
            simpleLabelItem2.TextSize = new Size(265, 19);
            // 
            // layoutControlGroup5
            // 
            layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlSerialKey, lblSerialKey });
            layoutControlGroup5.Location = new Point(0, 321);
            layoutControlGroup5.Name = "layoutControlGroup5";
            layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            layoutControlGroup5.Size = new Size(380, 107);
            layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlSerialKey
            // 
            layoutControlSerialKey.Control = btnSerialKey;
            layoutControlSerialKey.CustomizationFormText = "layoutControlItem3";
            layoutControlSerialKey.Location = new Point(0, 0);
            layoutControlSerialKey.MaxSize = new Size(0, 60);
            layoutControlSerialKey.MinSize = new Size(1, 60);
            layoutControlSerialKey.Name = "layoutControlSerialKey";
            layoutControlSerialKey.Size = new Size(370, 60);
            layoutControlSerialKey.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlSerialKey.TextSize = new Size(0, 0);
            layoutControlSerialKey.TextVisible = false;
            // 
            // lblSerialKey
            // 
            lblSerialKey.AllowHotTrack = false;
            lblSerialKey.AppearanceItemCaption.Font = new Font("Calibri", 12F);
            lblSerialKey.AppearanceItemCaption.Options.UseFont = true;
            lblSerialKey.AppearanceItemCaption.Options.UseTextOptions = true;
            lblSerialKey.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblSerialKey.CustomizationFormText = "LabelsimpleLabelItem3";
            lblSerialKey.Location = new Point(0, 60);
            lblSerialKey.MaxSize = new Size(0, 37);
            lblSerialKey.MinSize = new Size(1, 37);
            lblSerialKey.Name = "lblSerialKey";
            lblSerialKey.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            lblSerialKey.Size = new Size(370, 37);
            lblSerialKey.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lblSerialKey.Text = "If you have a License Key";
            lblSerialKey.TextSize = new Size(265, 19);
            // 
            // layoutControlGroupTrial
            // 
            layoutControlGroupTrial.CustomizationFormText = "layoutControlGroupTrial";
            layoutControlGroupTrial.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, simpleLabelItem1 });
            layoutControlGroupTrial.Location = new Point(0, 119);
            layoutControlGroupTrial.Name = "layoutControlGroupTrial";
            layoutControlGroupTrial.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            layoutControlGroupTrial.Size = new Size(380, 101);
            layoutControlGroupTrial.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = btnTry;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.MaxSize = new Size(0, 60);
            layoutControlItem1.MinSize = new Size(195, 60);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(370, 60);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // simpleLabelItem1
            // 
            simpleLabelItem1.AllowHotTrack = false;
            simpleLabelItem1.AppearanceItemCaption.Font = new Font("Calibri", 12F);
            simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            simpleLabelItem1.CustomizationFormText = "LabelsimpleLabelItem1";
            simpleLabelItem1.Location = new Point(0, 60);
            simpleLabelItem1.MaxSize = new Size(0, 31);
            simpleLabelItem1.MinSize = new Size(1, 31);
            simpleLabelItem1.Name = "simpleLabelItem1";
            simpleLabelItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            simpleLabelItem1.Size = new Size(370, 31);
            simpleLabelItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            simpleLabelItem1.Text = "Evaluate JalveVel PRO for 14 days.";
            simpleLabelItem1.TextSize = new Size(265, 19);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.AppearanceItemCaption.Font = new Font("Calibri Light", 25F);
            emptySpaceItem3.AppearanceItemCaption.Options.UseFont = true;
            emptySpaceItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            emptySpaceItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            emptySpaceItem3.Location = new Point(0, 0);
            emptySpaceItem3.MinSize = new Size(369, 50);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(380, 53);
            emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem3.Text = "Welcome To";
            emptySpaceItem3.TextSize = new Size(265, 0);
            emptySpaceItem3.TextVisible = true;
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new Point(0, 428);
            emptySpaceItem4.MinSize = new Size(104, 1);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new Size(380, 20);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = pictureEdit1;
            layoutControlItem3.Location = new Point(0, 53);
            layoutControlItem3.MaxSize = new Size(0, 66);
            layoutControlItem3.MinSize = new Size(24, 66);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(380, 66);
            layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // StartupForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(380, 448);
            Controls.Add(layoutControl1);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(16, 480);
            Name = "StartupForm";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "JalveVel PRO 2026";
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlSerialKey).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblSerialKey).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupTrial).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ResumeLayout(false);
        }
    }
}

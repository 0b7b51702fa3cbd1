using System;
using System.Resources;
using System.Runtime.InteropServices;
using DevExpress.XtraSplashScreen;
using JalveVel.Core;
using JalveVel.Deployment;
using JalveVel.Licensing;

namespace JalveVel.Controls
{
    partial class VersionInfoTrial2024
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only non-visual components. Child controls are disposed by the base
            // call through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInfoTrial2024));
            panel1 = new System.Windows.Forms.Panel();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            peImage = new DevExpress.XtraEditors.PictureEdit();
            hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            btnUpgrade = new DevExpress.XtraEditors.SimpleButton();
            btnLogOut = new DevExpress.XtraEditors.SimpleButton();
            textEditLicensedTo = new DevExpress.XtraEditors.TextEdit();
            textEditVersion = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItem3 = new DevExpress.XtraLayout.SimpleLabelItem();
            txtDaysLeft = new DevExpress.XtraLayout.SimpleLabelItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            labelCopyright = new DevExpress.XtraLayout.SimpleLabelItem();
            emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemLogOut = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)peImage.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hyperLinkEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditLicensedTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditVersion.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDaysLeft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)labelCopyright).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemLogOut).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(labelControl3);
            panel1.Controls.Add(peImage);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(387, 179);
            panel1.TabIndex = 11;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            labelControl3.Appearance.Font = new System.Drawing.Font("Consolas", 24F, System.Drawing.FontStyle.Bold);
            labelControl3.Appearance.Options.UseBackColor = true;
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new System.Drawing.Point(62, 68);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(252, 37);
            labelControl3.TabIndex = 15;
            labelControl3.Text = "Upgrade To PRO";
            // 
            // peImage
            // 
            peImage.Dock = System.Windows.Forms.DockStyle.Top;
            peImage.EditValue = resources.GetObject("peImage.EditValue");
            peImage.Location = new System.Drawing.Point(0, 0);
            peImage.Name = "peImage";
            peImage.Properties.AllowFocused = false;
            peImage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            peImage.Properties.Appearance.Options.UseBackColor = true;
            peImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peImage.Properties.ShowMenu = false;
            peImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            peImage.Properties.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Colorize;
            peImage.Size = new System.Drawing.Size(385, 200);
            peImage.TabIndex = 10;
            // 
            // hyperLinkEdit1
            // 
            hyperLinkEdit1.EditValue = "www.jalvevel.com";
            hyperLinkEdit1.Location = new System.Drawing.Point(117, 179);
            hyperLinkEdit1.MaximumSize = new System.Drawing.Size(150, 22);
            hyperLinkEdit1.MinimumSize = new System.Drawing.Size(150, 22);
            hyperLinkEdit1.Name = "hyperLinkEdit1";
            hyperLinkEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            hyperLinkEdit1.Properties.Appearance.Options.UseFont = true;
            hyperLinkEdit1.Properties.Appearance.Options.UseTextOptions = true;
            hyperLinkEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            hyperLinkEdit1.Properties.ReadOnly = true;
            hyperLinkEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            hyperLinkEdit1.Size = new System.Drawing.Size(150, 22);
            hyperLinkEdit1.StyleController = layoutControl1;
            hyperLinkEdit1.TabIndex = 1;
            hyperLinkEdit1.TabStop = false;
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(btnUpgrade);
            layoutControl1.Controls.Add(btnLogOut);
            layoutControl1.Controls.Add(textEditLicensedTo);
            layoutControl1.Controls.Add(textEditVersion);
            layoutControl1.Controls.Add(hyperLinkEdit1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            layoutControl1.Location = new System.Drawing.Point(0, 179);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3642, 314, 726, 672);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(387, 297);
            layoutControl1.TabIndex = 12;
            layoutControl1.Text = "layoutControl1";
            // 
            // btnUpgrade
            // 
            btnUpgrade.Appearance.BackColor = System.Drawing.Color.Cornsilk;
            btnUpgrade.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            btnUpgrade.Appearance.Options.UseBackColor = true;
            btnUpgrade.Appearance.Options.UseFont = true;
            btnUpgrade.Location = new System.Drawing.Point(15, 69);
            btnUpgrade.Name = "btnUpgrade";
            btnUpgrade.Padding = new System.Windows.Forms.Padding(5);
            btnUpgrade.Size = new System.Drawing.Size(357, 60);
            btnUpgrade.StyleController = layoutControl1;
            btnUpgrade.TabIndex = 3;
            btnUpgrade.Text = "Click for Upgrade Offers";
            btnUpgrade.Click += btnUpgrade_Click;
            // 
            // btnLogOut
            // 
            btnLogOut.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            btnLogOut.Appearance.Options.UseFont = true;
            btnLogOut.Location = new System.Drawing.Point(119, 239);
            btnLogOut.MaximumSize = new System.Drawing.Size(150, 30);
            btnLogOut.MinimumSize = new System.Drawing.Size(150, 30);
            btnLogOut.Name = "btnLogOut";
            btnLogOut.Size = new System.Drawing.Size(150, 30);
            btnLogOut.StyleController = layoutControl1;
            btnLogOut.TabIndex = 5;
            btnLogOut.Text = "Log Out…";
            btnLogOut.Click += BtnLogOut_Click;
            // 
            // textEditLicensedTo
            // 
            textEditLicensedTo.Location = new System.Drawing.Point(109, 36);
            textEditLicensedTo.Name = "textEditLicensedTo";
            textEditLicensedTo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            textEditLicensedTo.Properties.Appearance.Options.UseFont = true;
            textEditLicensedTo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            textEditLicensedTo.Properties.ReadOnly = true;
            textEditLicensedTo.Size = new System.Drawing.Size(266, 20);
            textEditLicensedTo.StyleController = layoutControl1;
            textEditLicensedTo.TabIndex = 2;
            // 
            // textEditVersion
            // 
            textEditVersion.EditValue = "5.1.0108.0";
            textEditVersion.Location = new System.Drawing.Point(109, 12);
            textEditVersion.Name = "textEditVersion";
            textEditVersion.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            textEditVersion.Properties.Appearance.Options.UseFont = true;
            textEditVersion.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            textEditVersion.Properties.ReadOnly = true;
            textEditVersion.Size = new System.Drawing.Size(266, 20);
            textEditVersion.StyleController = layoutControl1;
            textEditVersion.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 9.75F);
            layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            layoutControlGroup1.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlGroup1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, emptySpaceItem4, layoutControlItem5, simpleLabelItem3, txtDaysLeft, emptySpaceItem5, layoutControlItem3, emptySpaceItem6, labelCopyright, emptySpaceItem7, emptySpaceItem2, layoutControlItemLogOut, emptySpaceItem3 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(387, 297);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = textEditVersion;
            layoutControlItem1.CustomizationFormText = "Version";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(367, 24);
            layoutControlItem1.Text = "Version";
            layoutControlItem1.TextSize = new System.Drawing.Size(85, 16);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = textEditLicensedTo;
            layoutControlItem2.CustomizationFormText = "Licensed to";
            layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(367, 24);
            layoutControlItem2.Text = "Licensed to";
            layoutControlItem2.TextSize = new System.Drawing.Size(85, 16);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 48);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(367, 9);
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.AppearanceItemCaption.BackColor = System.Drawing.Color.Yellow;
            layoutControlItem5.AppearanceItemCaption.BorderColor = System.Drawing.Color.Yellow;
            layoutControlItem5.AppearanceItemCaption.Options.UseBackColor = true;
            layoutControlItem5.AppearanceItemCaption.Options.UseBorderColor = true;
            layoutControlItem5.Control = btnUpgrade;
            layoutControlItem5.Location = new System.Drawing.Point(0, 57);
            layoutControlItem5.MaxSize = new System.Drawing.Size(0, 70);
            layoutControlItem5.MinSize = new System.Drawing.Size(77, 70);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            layoutControlItem5.Size = new System.Drawing.Size(367, 70);
            layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // simpleLabelItem3
            // 
            simpleLabelItem3.AllowHotTrack = false;
            simpleLabelItem3.AppearanceItemCaption.FontSizeDelta = 5;
            simpleLabelItem3.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem3.CustomizationFormText = "Days left";
            simpleLabelItem3.Location = new System.Drawing.Point(0, 127);
            simpleLabelItem3.MaxSize = new System.Drawing.Size(0, 33);
            simpleLabelItem3.MinSize = new System.Drawing.Size(85, 33);
            simpleLabelItem3.Name = "simpleLabelItem3";
            simpleLabelItem3.Size = new System.Drawing.Size(282, 33);
            simpleLabelItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            simpleLabelItem3.Text = "Days left";
            simpleLabelItem3.TextSize = new System.Drawing.Size(81, 22);
            // 
            // txtDaysLeft
            // 
            txtDaysLeft.AllowHotTrack = false;
            txtDaysLeft.AppearanceItemCaption.BackColor = System.Drawing.Color.LightGreen;
            txtDaysLeft.AppearanceItemCaption.FontSizeDelta = 10;
            txtDaysLeft.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            txtDaysLeft.AppearanceItemCaption.Options.UseBackColor = true;
            txtDaysLeft.AppearanceItemCaption.Options.UseFont = true;
            txtDaysLeft.AppearanceItemCaption.Options.UseTextOptions = true;
            txtDaysLeft.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            txtDaysLeft.Location = new System.Drawing.Point(282, 127);
            txtDaysLeft.Name = "txtDaysLeft";
            txtDaysLeft.Size = new System.Drawing.Size(85, 33);
            txtDaysLeft.Text = "0";
            txtDaysLeft.TextSize = new System.Drawing.Size(81, 29);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new System.Drawing.Point(0, 160);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new System.Drawing.Size(367, 12);
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = hyperLinkEdit1;
            layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            layoutControlItem3.Location = new System.Drawing.Point(0, 172);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(367, 28);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new System.Drawing.Point(0, 200);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new System.Drawing.Size(367, 6);
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // labelCopyright
            // 
            labelCopyright.AllowHotTrack = false;
            labelCopyright.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F);
            labelCopyright.AppearanceItemCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            labelCopyright.AppearanceItemCaption.Options.UseFont = true;
            labelCopyright.AppearanceItemCaption.Options.UseForeColor = true;
            labelCopyright.AppearanceItemCaption.Options.UseTextOptions = true;
            labelCopyright.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelCopyright.CustomizationFormText = "Copyright © 2026 JalveVel, LLC";
            labelCopyright.Location = new System.Drawing.Point(0, 206);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Size = new System.Drawing.Size(367, 18);
            labelCopyright.Text = "Copyright © 2026 JalveVel, LLC";
            labelCopyright.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.UseParentOptions;
            labelCopyright.TextSize = new System.Drawing.Size(193, 14);
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            emptySpaceItem7.Location = new System.Drawing.Point(0, 224);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new System.Drawing.Size(367, 11);
            emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 235);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(108, 42);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemLogOut
            // 
            layoutControlItemLogOut.Control = btnLogOut;
            layoutControlItemLogOut.Location = new System.Drawing.Point(108, 235);
            layoutControlItemLogOut.MaxSize = new System.Drawing.Size(151, 42);
            layoutControlItemLogOut.MinSize = new System.Drawing.Size(151, 42);
            layoutControlItemLogOut.Name = "layoutControlItemLogOut";
            layoutControlItemLogOut.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 4);
            layoutControlItemLogOut.Size = new System.Drawing.Size(151, 42);
            layoutControlItemLogOut.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItemLogOut.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemLogOut.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(259, 235);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(108, 42);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // VersionInfoTrial2024
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(layoutControl1);
            Controls.Add(panel1);
            Name = "VersionInfoTrial2024";
            Size = new System.Drawing.Size(387, 476);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)peImage.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)hyperLinkEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)textEditLicensedTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditVersion.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDaysLeft).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)labelCopyright).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemLogOut).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Its designer value is always overwritten in OnLoad, so editing it in the designer has no
        /// effect at run time.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditVersion;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SimpleLabelItem labelCopyright;
        /// <summary>
        /// This field is filled in PoppingUp, not OnLoad, and stays empty until the first popup.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditLicensedTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.PictureEdit peImage;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnUpgrade;
        private DevExpress.XtraEditors.SimpleButton btnLogOut;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLogOut;
        /// <summary>
        /// Despite the name, this is a layout label item whose caption shows the day count. It
        /// keeps "0" unless the licence is a subscription trial.
        /// </summary>
        private DevExpress.XtraLayout.SimpleLabelItem txtDaysLeft;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
    }
}

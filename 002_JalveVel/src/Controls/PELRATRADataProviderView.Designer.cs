namespace JalveVel.Controls
{
    partial class PELRATRADataProviderView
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PELRATRADataProviderView));
            folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            textEditDescription = new DevExpress.XtraEditors.TextEdit();
            textEditDbVersion = new DevExpress.XtraEditors.TextEdit();
            textEditDataLocation = new DevExpress.XtraEditors.TextEdit();
            textEditStatus = new DevExpress.XtraEditors.TextEdit();
            btnMoreInfo = new DevExpress.XtraEditors.SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            groupNotes = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutItemMemoEdit = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            simpleLabelItem4 = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            groupInstallationDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            simpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutItemDBLocation = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItem3 = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutItemDBVersion = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)groupRoot).BeginInit();
            groupRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)memoEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditDescription.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditDbVersion.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditDataLocation.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditStatus.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupNotes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemMemoEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupInstallationDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemDBLocation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemDBVersion).BeginInit();
            SuspendLayout();
            // 
            // groupRoot
            // 
            groupRoot.AppearanceCaption.Options.UseTextOptions = true;
            groupRoot.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            groupRoot.Controls.Add(layoutControl1);
            groupRoot.Text = "PELRATRA Data Provider";
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.CustomizationFormText = "Description";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(466, 24);
            layoutControlItem1.Text = "Description";
            layoutControlItem1.TextSize = new System.Drawing.Size(53, 13);
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(memoEdit1);
            layoutControl1.Controls.Add(textEditDescription);
            layoutControl1.Controls.Add(textEditDbVersion);
            layoutControl1.Controls.Add(textEditDataLocation);
            layoutControl1.Controls.Add(textEditStatus);
            layoutControl1.Controls.Add(btnMoreInfo);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(2, 23);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(554, 229, 772, 529);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(542, 589);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // memoEdit1
            // 
            memoEdit1.EditValue = resources.GetString("memoEdit1.EditValue");
            memoEdit1.Location = new System.Drawing.Point(24, 188);
            memoEdit1.Name = "memoEdit1";
            memoEdit1.Properties.ReadOnly = true;
            memoEdit1.Size = new System.Drawing.Size(494, 377);
            memoEdit1.StyleController = layoutControl1;
            memoEdit1.TabIndex = 12;
            // 
            // textEditDescription
            // 
            textEditDescription.EditValue = "Connects to PELRATRA data";
            textEditDescription.Location = new System.Drawing.Point(149, 12);
            textEditDescription.Name = "textEditDescription";
            textEditDescription.Properties.ReadOnly = true;
            textEditDescription.Size = new System.Drawing.Size(381, 20);
            textEditDescription.StyleController = layoutControl1;
            textEditDescription.TabIndex = 7;
            // 
            // textEditDbVersion
            // 
            textEditDbVersion.Location = new System.Drawing.Point(174, 119);
            textEditDbVersion.Name = "textEditDbVersion";
            textEditDbVersion.Properties.ReadOnly = true;
            textEditDbVersion.Size = new System.Drawing.Size(344, 20);
            textEditDbVersion.StyleController = layoutControl1;
            textEditDbVersion.TabIndex = 5;
            // 
            // textEditDataLocation
            // 
            textEditDataLocation.Location = new System.Drawing.Point(174, 95);
            textEditDataLocation.Name = "textEditDataLocation";
            textEditDataLocation.Properties.ReadOnly = true;
            textEditDataLocation.Size = new System.Drawing.Size(344, 20);
            textEditDataLocation.StyleController = layoutControl1;
            textEditDataLocation.TabIndex = 8;
            // 
            // textEditStatus
            // 
            textEditStatus.Location = new System.Drawing.Point(149, 36);
            textEditStatus.Name = "textEditStatus";
            textEditStatus.Properties.ReadOnly = true;
            textEditStatus.Size = new System.Drawing.Size(291, 20);
            textEditStatus.StyleController = layoutControl1;
            textEditStatus.TabIndex = 13;
            // 
            // btnMoreInfo
            // 
            btnMoreInfo.Location = new System.Drawing.Point(444, 36);
            btnMoreInfo.Name = "btnMoreInfo";
            btnMoreInfo.Size = new System.Drawing.Size(86, 22);
            btnMoreInfo.StyleController = layoutControl1;
            btnMoreInfo.TabIndex = 14;
            btnMoreInfo.Text = "More Info";
            btnMoreInfo.Click += btnMoreInfo_Click;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { groupNotes, layoutItemDescription, simpleLabelItem1, simpleLabelItem4, layoutControlItem2, layoutControlItem3, groupInstallationDetails });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(542, 589);
            layoutControlGroup1.TextVisible = false;
            // 
            // groupNotes
            // 
            groupNotes.CustomizationFormText = "Notes";
            groupNotes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutItemMemoEdit });
            groupNotes.Location = new System.Drawing.Point(0, 143);
            groupNotes.Name = "groupNotes";
            groupNotes.Size = new System.Drawing.Size(522, 426);
            groupNotes.Text = "Notes";
            // 
            // layoutItemMemoEdit
            // 
            layoutItemMemoEdit.Control = memoEdit1;
            layoutItemMemoEdit.CustomizationFormText = "layoutItemMemoEdit";
            layoutItemMemoEdit.Location = new System.Drawing.Point(0, 0);
            layoutItemMemoEdit.Name = "layoutItemMemoEdit";
            layoutItemMemoEdit.Size = new System.Drawing.Size(498, 381);
            layoutItemMemoEdit.TextSize = new System.Drawing.Size(0, 0);
            layoutItemMemoEdit.TextVisible = false;
            // 
            // layoutItemDescription
            // 
            layoutItemDescription.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutItemDescription.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutItemDescription.Control = textEditDescription;
            layoutItemDescription.CustomizationFormText = "Description:";
            layoutItemDescription.Location = new System.Drawing.Point(137, 0);
            layoutItemDescription.Name = "layoutItemDescription";
            layoutItemDescription.Size = new System.Drawing.Size(385, 24);
            layoutItemDescription.Text = "Description:";
            layoutItemDescription.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutItemDescription.TextSize = new System.Drawing.Size(0, 0);
            layoutItemDescription.TextToControlDistance = 0;
            layoutItemDescription.TextVisible = false;
            // 
            // simpleLabelItem1
            // 
            simpleLabelItem1.AllowHotTrack = false;
            simpleLabelItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            simpleLabelItem1.Location = new System.Drawing.Point(0, 0);
            simpleLabelItem1.MaxSize = new System.Drawing.Size(137, 26);
            simpleLabelItem1.MinSize = new System.Drawing.Size(104, 17);
            simpleLabelItem1.Name = "simpleLabelItem1";
            simpleLabelItem1.Size = new System.Drawing.Size(137, 24);
            simpleLabelItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            simpleLabelItem1.Text = "Description";
            simpleLabelItem1.TextSize = new System.Drawing.Size(100, 13);
            // 
            // simpleLabelItem4
            // 
            simpleLabelItem4.AllowHotTrack = false;
            simpleLabelItem4.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            simpleLabelItem4.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            simpleLabelItem4.Location = new System.Drawing.Point(0, 24);
            simpleLabelItem4.MaxSize = new System.Drawing.Size(137, 26);
            simpleLabelItem4.MinSize = new System.Drawing.Size(104, 17);
            simpleLabelItem4.Name = "simpleLabelItem4";
            simpleLabelItem4.Size = new System.Drawing.Size(137, 26);
            simpleLabelItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            simpleLabelItem4.Text = "Status";
            simpleLabelItem4.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = textEditStatus;
            layoutControlItem2.Location = new System.Drawing.Point(137, 24);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(295, 26);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = btnMoreInfo;
            layoutControlItem3.Location = new System.Drawing.Point(432, 24);
            layoutControlItem3.MaxSize = new System.Drawing.Size(0, 26);
            layoutControlItem3.MinSize = new System.Drawing.Size(90, 26);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(90, 26);
            layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // groupInstallationDetails
            // 
            groupInstallationDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { simpleLabelItem2, layoutItemDBLocation, simpleLabelItem3, layoutItemDBVersion });
            groupInstallationDetails.Location = new System.Drawing.Point(0, 50);
            groupInstallationDetails.Name = "layoutControlGroup3";
            groupInstallationDetails.Size = new System.Drawing.Size(522, 93);
            groupInstallationDetails.Text = "Installation Details";
            // 
            // simpleLabelItem2
            // 
            simpleLabelItem2.AllowHotTrack = false;
            simpleLabelItem2.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            simpleLabelItem2.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            simpleLabelItem2.Location = new System.Drawing.Point(0, 0);
            simpleLabelItem2.Name = "simpleLabelItem2";
            simpleLabelItem2.Size = new System.Drawing.Size(150, 24);
            simpleLabelItem2.Text = "Location";
            simpleLabelItem2.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutItemDBLocation
            // 
            layoutItemDBLocation.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutItemDBLocation.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutItemDBLocation.Control = textEditDataLocation;
            layoutItemDBLocation.CustomizationFormText = "Location:";
            layoutItemDBLocation.Location = new System.Drawing.Point(150, 0);
            layoutItemDBLocation.Name = "layoutItemDBLocation";
            layoutItemDBLocation.Size = new System.Drawing.Size(348, 24);
            layoutItemDBLocation.Text = "Location:";
            layoutItemDBLocation.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutItemDBLocation.TextSize = new System.Drawing.Size(0, 0);
            layoutItemDBLocation.TextToControlDistance = 0;
            layoutItemDBLocation.TextVisible = false;
            // 
            // simpleLabelItem3
            // 
            simpleLabelItem3.AllowHotTrack = false;
            simpleLabelItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            simpleLabelItem3.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            simpleLabelItem3.Location = new System.Drawing.Point(0, 24);
            simpleLabelItem3.Name = "simpleLabelItem3";
            simpleLabelItem3.Size = new System.Drawing.Size(150, 24);
            simpleLabelItem3.Text = "Database Version";
            simpleLabelItem3.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutItemDBVersion
            // 
            layoutItemDBVersion.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutItemDBVersion.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutItemDBVersion.Control = textEditDbVersion;
            layoutItemDBVersion.CustomizationFormText = "Database Version:";
            layoutItemDBVersion.Location = new System.Drawing.Point(150, 24);
            layoutItemDBVersion.Name = "layoutItemDBVersion";
            layoutItemDBVersion.Size = new System.Drawing.Size(348, 24);
            layoutItemDBVersion.Text = "Database Version:";
            layoutItemDBVersion.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutItemDBVersion.TextSize = new System.Drawing.Size(0, 0);
            layoutItemDBVersion.TextToControlDistance = 0;
            layoutItemDBVersion.TextVisible = false;
            // 
            // PELRATRADataProviderView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Name = "PELRATRADataProviderView";
            ((System.ComponentModel.ISupportInitialize)groupRoot).EndInit();
            groupRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)memoEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditDescription.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditDbVersion.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditDataLocation.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditStatus.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupNotes).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemMemoEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupInstallationDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemDBLocation).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemDBVersion).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit textEditDbVersion;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        private DevExpress.XtraLayout.LayoutControlGroup groupNotes;
        private DevExpress.XtraEditors.TextEdit textEditDataLocation;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDBVersion;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDBLocation;

        private DevExpress.XtraEditors.TextEdit textEditStatus;
        private DevExpress.XtraEditors.SimpleButton btnMoreInfo;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem3;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup groupInstallationDetails;
    }
}

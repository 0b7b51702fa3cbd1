namespace JalveVel.Controls
{
    partial class InitialDataDownloadForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitialDataDownloadForm));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            simpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
            simpleLabelItem3 = new DevExpress.XtraLayout.SimpleLabelItem();
            panel1 = new System.Windows.Forms.Panel();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            peImage = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem3).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)peImage.Properties).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(simpleButton1);
            layoutControl1.Controls.Add(progressBarControl1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 179);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(818, 102, 718, 714);
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(394, 155);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // simpleButton1
            // 
            simpleButton1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            simpleButton1.Appearance.Options.UseFont = true;
            simpleButton1.Location = new System.Drawing.Point(7, 85);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(380, 48);
            simpleButton1.StyleController = layoutControl1;
            simpleButton1.TabIndex = 6;
            simpleButton1.Text = "Download Data";
            simpleButton1.Click += SimpleButton1_Click;
            // 
            // progressBarControl1
            // 
            progressBarControl1.Location = new System.Drawing.Point(7, 138);
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Size = new System.Drawing.Size(380, 10);
            progressBarControl1.StyleController = layoutControl1;
            progressBarControl1.TabIndex = 5;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem3, simpleLabelItem2, simpleLabelItem3 });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            Root.Size = new System.Drawing.Size(394, 155);
            Root.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = progressBarControl1;
            layoutControlItem2.Location = new System.Drawing.Point(0, 131);
            layoutControlItem2.MinSize = new System.Drawing.Size(54, 14);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(384, 14);
            layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            layoutControlItem3.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem3.Control = simpleButton1;
            layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem3.Location = new System.Drawing.Point(0, 78);
            layoutControlItem3.MaxSize = new System.Drawing.Size(0, 52);
            layoutControlItem3.MinSize = new System.Drawing.Size(85, 52);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(384, 52);
            layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem3.Text = "Start Initial Data Download";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // simpleLabelItem2
            // 
            simpleLabelItem2.AllowHotTrack = false;
            simpleLabelItem2.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            simpleLabelItem2.AppearanceItemCaption.Options.UseFont = true;
            simpleLabelItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem2.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            simpleLabelItem2.Location = new System.Drawing.Point(0, 130);
            simpleLabelItem2.MinSize = new System.Drawing.Size(1, 1);
            simpleLabelItem2.Name = "simpleLabelItem2";
            simpleLabelItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            simpleLabelItem2.Size = new System.Drawing.Size(384, 1);
            simpleLabelItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            simpleLabelItem2.Text = "Progress";
            simpleLabelItem2.TextSize = new System.Drawing.Size(61, 18);
            // 
            // simpleLabelItem3
            // 
            simpleLabelItem3.AllowHotTrack = false;
            simpleLabelItem3.AppearanceItemCaption.BorderColor = System.Drawing.Color.Black;
            simpleLabelItem3.AppearanceItemCaption.Options.UseBorderColor = true;
            simpleLabelItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            simpleLabelItem3.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            simpleLabelItem3.AutoSizeMode = DevExpress.XtraLayout.SimpleLabelAutoSizeMode.Height;
            simpleLabelItem3.Location = new System.Drawing.Point(0, 0);
            simpleLabelItem3.MinSize = new System.Drawing.Size(1, 22);
            simpleLabelItem3.Name = "simpleLabelItem3";
            simpleLabelItem3.Size = new System.Drawing.Size(384, 78);
            simpleLabelItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            simpleLabelItem3.Text = resources.GetString("simpleLabelItem3.Text");
            simpleLabelItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            simpleLabelItem3.TextSize = new System.Drawing.Size(100, 100);
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(labelControl3);
            panel1.Controls.Add(peImage);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(394, 179);
            panel1.TabIndex = 12;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            labelControl3.Appearance.Font = new System.Drawing.Font("Consolas", 24F, System.Drawing.FontStyle.Bold);
            labelControl3.Appearance.Options.UseBackColor = true;
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new System.Drawing.Point(29, 69);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(324, 37);
            labelControl3.TabIndex = 15;
            labelControl3.Text = "JalveVel PRO 2026";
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
            peImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            peImage.Properties.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            peImage.Size = new System.Drawing.Size(392, 200);
            peImage.TabIndex = 10;
            // 
            // InitialDataDownloadForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(394, 334);
            Controls.Add(layoutControl1);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InitialDataDownloadForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Initial Data Download and Setup";
            FormClosing += InitialDataDownloadForm_FormClosing;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleLabelItem3).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)peImage.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem3;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PictureEdit peImage;
    }
}

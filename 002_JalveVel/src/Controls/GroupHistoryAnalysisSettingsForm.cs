/*
 * Defines a modal dialog that collects settings for a list history analysis: a root folder path,
 * an optional "include if name contains" text, an optional "exclude if name contains" text and an
 * optional top-N count. The editors are public fields, so the caller can preset them before
 * showing the dialog and read them afterwards. OK and Cancel close the dialog through their
 * DialogResult values. Each of the three check boxes enables or disables its own layout group
 * through setEnabledControls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace JalveVel.Controls
{
	public class GroupHistoryAnalysisSettingsForm : XtraForm
	{
		
		private IContainer components;
		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private SimpleButton btnOK;
		private SimpleButton btnCancel;
		private SimpleButton btnBrowseFile;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem5;
		private LayoutControlItem layoutControlItem6;
		private EmptySpaceItem emptySpaceItem3;
		/// <summary>
		/// Public so the caller can read the chosen folder; the Browse button also writes here.
		/// </summary>
		public TextEdit textEditFolderPath;
		private LayoutControlGroup layoutControlGroup2;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private LayoutControlGroup layoutControlGroup3;
		private LayoutControlItem layoutControlItemNameFilter;
		private LayoutControlItem layoutControlItem4;
		private LayoutControlGroup layoutControlGroupExclude;
		private LayoutControlItem layoutControlItem7;
		private LayoutControlItem layoutControlItem3;
		public CheckEdit checkEditUseExclude;
		public TextEdit textEdit1;
		public CheckEdit checkEditUseInclude;
		public TextEdit textEdit2;
		private LayoutControlGroup layoutControlGroupInclude;
		private EmptySpaceItem emptySpaceItem1;
		private LayoutControlItem layoutControlItem8;
		private LayoutControlItem layoutControlItem9;
		private EmptySpaceItem emptySpaceItem2;
		private LayoutControlGroup layoutControlGroupTopN;
		/// <summary>
		/// Starts at zero and is only meaningful while checkEditUseTopN is checked.
		/// </summary>
		public SpinEdit spinEditTopN;
		public CheckEdit checkEditUseTopN;

		public GroupHistoryAnalysisSettingsForm()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Runs before setEnabledControls on every load.
			SecurityChartPopupManager.Instance.CancelTopMost();
			// Syncs group enabled states with check values the caller may have preset, since
			// CheckedChanged does not fire for values set before the form loads.
			setEnabledControls();
		}


		private void btnBrowseFile_Click(object sender, EventArgs e)
		{
			folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
			// Seeding SelectedPath from the text box means the text is overwritten with
			// SelectedPath even when the dialog is cancelled.
			folderBrowserDialog1.SelectedPath = this.textEditFolderPath.Text;
			folderBrowserDialog1.ShowDialog();
			var folderPath = folderBrowserDialog1.SelectedPath;
			this.textEditFolderPath.Text = folderBrowserDialog1.SelectedPath;
		}

		private void checkEditUseTopN_CheckedChanged(object sender, EventArgs e)
		{
			setEnabledControls();
		}

		/// <summary>
		/// Wired to checkEditUseExclude's CheckedChanged event.
		/// </summary>
		private void checkEditUseFilter_CheckedChanged(object sender, EventArgs e)
		{
			setEnabledControls();
		}

		private void checkEditUseInclude_CheckedChanged(object sender, EventArgs e)
		{
			setEnabledControls();
		}

		/// <summary>
		/// Disabling a group leaves its editors' values in place, so callers must test the check
		/// boxes rather than the text or spin values alone.
		/// </summary>
		private void setEnabledControls()
		{
			this.layoutControlGroupExclude.Enabled = this.checkEditUseExclude.Checked;
			this.layoutControlGroupInclude.Enabled = this.checkEditUseInclude.Checked;
			this.layoutControlGroupTopN.Enabled = this.checkEditUseTopN.Checked;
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
			this.layoutControl1 = new LayoutControl();
			this.checkEditUseInclude = new CheckEdit();
			this.textEdit2 = new TextEdit();
			this.checkEditUseExclude = new CheckEdit();
			this.textEdit1 = new TextEdit();
			this.btnOK = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.textEditFolderPath = new TextEdit();
			this.btnBrowseFile = new SimpleButton();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlItem5 = new LayoutControlItem();
			this.layoutControlItem6 = new LayoutControlItem();
			this.emptySpaceItem3 = new EmptySpaceItem();
			this.layoutControlGroup2 = new LayoutControlGroup();
			this.layoutControlItem1 = new LayoutControlItem();
			this.layoutControlItem2 = new LayoutControlItem();
			this.layoutControlGroup3 = new LayoutControlGroup();
			this.layoutControlGroupExclude = new LayoutControlGroup();
			this.layoutControlItemNameFilter = new LayoutControlItem();
			this.emptySpaceItem1 = new EmptySpaceItem();
			this.layoutControlItem7 = new LayoutControlItem();
			this.layoutControlGroupInclude = new LayoutControlGroup();
			this.layoutControlItem3 = new LayoutControlItem();
			this.layoutControlItem4 = new LayoutControlItem();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.checkEditUseTopN = new CheckEdit();
			this.layoutControlItem8 = new LayoutControlItem();
			this.spinEditTopN = new SpinEdit();
			this.layoutControlItem9 = new LayoutControlItem();
			this.emptySpaceItem2 = new EmptySpaceItem();
			this.layoutControlGroupTopN = new LayoutControlGroup();
			((ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize)(this.checkEditUseInclude.Properties)).BeginInit();
			((ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditUseExclude.Properties)).BeginInit();
			((ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((ISupportInitialize)(this.textEditFolderPath.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroupExclude)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemNameFilter)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroupInclude)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((ISupportInitialize)(this.checkEditUseTopN.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((ISupportInitialize)(this.spinEditTopN.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroupTopN)).BeginInit();
			this.SuspendLayout();

			this.layoutControl1.Controls.Add(this.spinEditTopN);
			this.layoutControl1.Controls.Add(this.checkEditUseTopN);
			this.layoutControl1.Controls.Add(this.checkEditUseInclude);
			this.layoutControl1.Controls.Add(this.textEdit2);
			this.layoutControl1.Controls.Add(this.checkEditUseExclude);
			this.layoutControl1.Controls.Add(this.textEdit1);
			this.layoutControl1.Controls.Add(this.btnOK);
			this.layoutControl1.Controls.Add(this.btnCancel);
			this.layoutControl1.Controls.Add(this.textEditFolderPath);
			this.layoutControl1.Controls.Add(this.btnBrowseFile);
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Location = new Point(0, 0);
			this.layoutControl1.Margin = new Padding(3, 4, 3, 4);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(858, -1140, 480, 510);
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new Size(682, 350);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			this.checkEditUseInclude.Location = new Point(27, 177);
			this.checkEditUseInclude.Name = "checkEditUseInclude";
			this.checkEditUseInclude.Properties.Caption = "Include Lists Only If Name Contains";
			this.checkEditUseInclude.Size = new Size(628, 20);
			this.checkEditUseInclude.StyleController = this.layoutControl1;
			this.checkEditUseInclude.TabIndex = 13;
			this.checkEditUseInclude.CheckedChanged += new EventHandler(this.checkEditUseInclude_CheckedChanged);
			this.textEdit2.Location = new Point(82, 204);
			this.textEdit2.Name = "textEdit2";
			this.textEdit2.Size = new Size(576, 22);
			this.textEdit2.StyleController = this.layoutControl1;
			this.textEdit2.TabIndex = 12;
			this.checkEditUseExclude.Location = new Point(27, 233);
			this.checkEditUseExclude.Name = "checkEditUseExclude";
			this.checkEditUseExclude.Properties.Caption = "Exclude Lists If Name Contains";
			this.checkEditUseExclude.Size = new Size(628, 20);
			this.checkEditUseExclude.StyleController = this.layoutControl1;
			this.checkEditUseExclude.TabIndex = 11;
			this.checkEditUseExclude.CheckedChanged += new EventHandler(this.checkEditUseFilter_CheckedChanged);
			this.textEdit1.EditValue = "";
			this.textEdit1.Location = new Point(82, 260);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Size = new Size(576, 22);
			this.textEdit1.StyleController = this.layoutControl1;
			this.textEdit1.TabIndex = 10;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(454, 315);
			this.btnOK.Margin = new Padding(3, 4, 3, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(106, 23);
			this.btnOK.StyleController = this.layoutControl1;
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(564, 315);
			this.btnCancel.Margin = new Padding(3, 4, 3, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(106, 23);
			this.btnCancel.StyleController = this.layoutControl1;
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.textEditFolderPath.Location = new Point(24, 46);
			this.textEditFolderPath.Margin = new Padding(3, 4, 3, 4);
			this.textEditFolderPath.Name = "textEditFolderPath";
			this.textEditFolderPath.Size = new Size(543, 22);
			this.textEditFolderPath.StyleController = this.layoutControl1;
			this.textEditFolderPath.TabIndex = 5;
			this.btnBrowseFile.Location = new Point(571, 46);
			this.btnBrowseFile.Margin = new Padding(3, 4, 3, 4);
			this.btnBrowseFile.Name = "btnBrowseFile";
			this.btnBrowseFile.Size = new Size(87, 22);
			this.btnBrowseFile.StyleController = this.layoutControl1;
			this.btnBrowseFile.TabIndex = 4;
			this.btnBrowseFile.Text = "Browse";
			this.btnBrowseFile.Click += new EventHandler(this.btnBrowseFile_Click);
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				 this.layoutControlItem5,
				 this.layoutControlItem6,
				 this.layoutControlGroup2,
				 this.layoutControlGroup3,
				 this.emptySpaceItem3});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new Size(682, 350);
			this.layoutControlGroup1.TextVisible = false;
			this.layoutControlItem5.Control = this.btnCancel;
			this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
			this.layoutControlItem5.Location = new Point(552, 303);
			this.layoutControlItem5.MaxSize = new Size(110, 27);
			this.layoutControlItem5.MinSize = new Size(110, 27);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new Size(110, 27);
			this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem5.TextSize = new Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			this.layoutControlItem6.Control = this.btnOK;
			this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
			this.layoutControlItem6.Location = new Point(442, 303);
			this.layoutControlItem6.MaxSize = new Size(110, 27);
			this.layoutControlItem6.MinSize = new Size(110, 27);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new Size(110, 27);
			this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem6.TextSize = new Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new Point(0, 303);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new Size(442, 27);
			this.emptySpaceItem3.TextSize = new Size(0, 0);
			this.layoutControlGroup2.CustomizationFormText = "Select Lists Root Folder";
			this.layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] {
				 this.layoutControlItem1,
				 this.layoutControlItem2});
			this.layoutControlGroup2.Location = new Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new Size(662, 72);
			this.layoutControlGroup2.Text = "Select Lists Root Folder";
			this.layoutControlItem1.Control = this.btnBrowseFile;
			this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new Point(547, 0);
			this.layoutControlItem1.MinSize = new Size(50, 26);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new Size(91, 26);
			this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem1.TextSize = new Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			this.layoutControlItem2.Control = this.textEditFolderPath;
			this.layoutControlItem2.CustomizationFormText = "Warehouse HTML filename";
			this.layoutControlItem2.Location = new Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new Size(547, 26);
			this.layoutControlItem2.Text = "Warehouse HTML filename";
			this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem2.TextSize = new Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			this.layoutControlGroup3.CustomizationFormText = "Filter";

			this.layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {
				this.layoutControlGroupExclude,
				this.layoutControlItem7,
				this.layoutControlGroupInclude,
				this.layoutControlItem4,
				this.layoutControlItem8,
				this.layoutControlGroupTopN
			});
			this.layoutControlGroup3.Location = new Point(0, 72);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new Size(662, 231);
			this.layoutControlGroup3.Text = "Filter Lists  By Name (Leave unchecked to include all lists)";
			this.layoutControlGroupExclude.CustomizationFormText = "layoutControlGroupExclude";
			this.layoutControlGroupExclude.GroupBordersVisible = false;
			this.layoutControlGroupExclude.Items.AddRange(new BaseLayoutItem[] {
				 this.layoutControlItemNameFilter,
				 this.emptySpaceItem1});
			this.layoutControlGroupExclude.Location = new Point(0, 142);
			this.layoutControlGroupExclude.Name = "layoutControlGroupExclude";
			this.layoutControlGroupExclude.Size = new Size(638, 43);
			this.layoutControlItemNameFilter.Control = this.textEdit1;
			this.layoutControlItemNameFilter.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.layoutControlItemNameFilter.CustomizationFormText = "If Name Contains";
			this.layoutControlItemNameFilter.Location = new Point(0, 0);
			this.layoutControlItemNameFilter.MaxSize = new Size(0, 26);
			this.layoutControlItemNameFilter.MinSize = new Size(155, 26);
			this.layoutControlItemNameFilter.Name = "layoutControlItemNameFilter";
			this.layoutControlItemNameFilter.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
			this.layoutControlItemNameFilter.Size = new Size(638, 26);
			this.layoutControlItemNameFilter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemNameFilter.Text = "Text:";
			this.layoutControlItemNameFilter.TextAlignMode = TextAlignModeItem.AutoSize;
			this.layoutControlItemNameFilter.TextSize = new Size(30, 16);
			this.layoutControlItemNameFilter.TextToControlDistance = 10;
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new Point(0, 26);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new Size(638, 17);
			this.emptySpaceItem1.TextSize = new Size(0, 0);
			this.layoutControlItem7.Control = this.checkEditUseInclude;
			this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
			this.layoutControlItem7.Location = new Point(0, 56);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			this.layoutControlItem7.Size = new Size(638, 30);
			this.layoutControlItem7.TextSize = new Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			this.layoutControlGroupInclude.CustomizationFormText = "layoutControlGroupInclude";
			this.layoutControlGroupInclude.GroupBordersVisible = false;
			this.layoutControlGroupInclude.Items.AddRange(new BaseLayoutItem[] {
				 this.layoutControlItem3});
			this.layoutControlGroupInclude.Location = new Point(0, 86);
			this.layoutControlGroupInclude.Name = "layoutControlGroupInclude";
			this.layoutControlGroupInclude.Size = new Size(638, 26);
			this.layoutControlItem3.Control = this.textEdit2;
			this.layoutControlItem3.CustomizationFormText = "If Name Contains";
			this.layoutControlItem3.Location = new Point(0, 0);
			this.layoutControlItem3.MaxSize = new Size(0, 26);
			this.layoutControlItem3.MinSize = new Size(112, 26);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
			this.layoutControlItem3.Size = new Size(638, 26);
			this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem3.Text = "Text:";
			this.layoutControlItem3.TextAlignMode = TextAlignModeItem.AutoSize;
			this.layoutControlItem3.TextSize = new Size(30, 16);
			this.layoutControlItem3.TextToControlDistance = 10;
			this.layoutControlItem4.Control = this.checkEditUseExclude;
			this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItem4.Location = new Point(0, 112);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			this.layoutControlItem4.Size = new Size(638, 30);
			this.layoutControlItem4.TextSize = new Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			this.checkEditUseTopN.Location = new Point(27, 121);
			this.checkEditUseTopN.Name = "checkEditUseTopN";
			this.checkEditUseTopN.Properties.Caption = "Include only the Top N Symbols from each list";
			this.checkEditUseTopN.Size = new Size(628, 20);
			this.checkEditUseTopN.StyleController = this.layoutControl1;
			this.checkEditUseTopN.TabIndex = 14;
			this.checkEditUseTopN.CheckedChanged += new EventHandler(this.checkEditUseTopN_CheckedChanged);
			this.layoutControlItem8.Control = this.checkEditUseTopN;
			this.layoutControlItem8.Location = new Point(0, 0);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			this.layoutControlItem8.Size = new Size(638, 30);
			this.layoutControlItem8.TextSize = new Size(0, 0);
			this.layoutControlItem8.TextVisible = false;
			this.spinEditTopN.EditValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.spinEditTopN.Location = new Point(91, 148);
			this.spinEditTopN.Name = "spinEditTopN";
			this.spinEditTopN.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditTopN.Size = new Size(102, 22);
			this.spinEditTopN.StyleController = this.layoutControl1;
			this.spinEditTopN.TabIndex = 15;
			this.layoutControlItem9.Control = this.spinEditTopN;
			this.layoutControlItem9.Location = new Point(0, 0);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 2, 2);
			this.layoutControlItem9.Size = new Size(173, 26);
			this.layoutControlItem9.Text = "Top N:";
			this.layoutControlItem9.TextAlignMode = TextAlignModeItem.AutoSize;
			this.layoutControlItem9.TextSize = new Size(39, 16);
			this.layoutControlItem9.TextToControlDistance = 10;
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new Point(173, 0);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new Size(465, 26);
			this.emptySpaceItem2.TextSize = new Size(0, 0);
			this.layoutControlGroupTopN.GroupBordersVisible = false;
			this.layoutControlGroupTopN.Items.AddRange(new BaseLayoutItem[] {
				 this.emptySpaceItem2,
				 this.layoutControlItem9});
			this.layoutControlGroupTopN.Location = new Point(0, 30);
			this.layoutControlGroupTopN.Name = "layoutControlGroupTopN";
			this.layoutControlGroupTopN.Size = new Size(638, 26);
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(682, 350);
			this.ControlBox = false;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(700, 340);
			this.Name = "GroupHistoryAnalysisSettingsForm";
			this.Text = "List History Analysis Settings";
			((ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((ISupportInitialize)(this.checkEditUseInclude.Properties)).EndInit();
			((ISupportInitialize)(this.textEdit2.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditUseExclude.Properties)).EndInit();
			((ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((ISupportInitialize)(this.textEditFolderPath.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((ISupportInitialize)(this.layoutControlGroupExclude)).EndInit();
			((ISupportInitialize)(this.layoutControlItemNameFilter)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((ISupportInitialize)(this.layoutControlGroupInclude)).EndInit();
			((ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((ISupportInitialize)(this.checkEditUseTopN.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((ISupportInitialize)(this.spinEditTopN.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((ISupportInitialize)(this.layoutControlGroupTopN)).EndInit();
			this.ResumeLayout(false);

		}


	}
}

/*
 * A WinForms settings panel edits an ASCIIFilesPriceDataProvider: a description, a root folder, a
 * header-row flag, and ten column-to-field mappings. The constructor builds the controls, then
 * fills each of the ten combo boxes with the same eleven FieldName values and preselects a default
 * for each column. The two overrides move values between a provider and the editors: one loads the
 * editors from a provider, the other writes them back. The Browse button opens a folder dialog
 * seeded from the current folder text.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

#endregion

namespace JalveVel.Controls
{
    internal sealed class ASCIIFilesDataProviderView : DataProviderView
    {
        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit textEditRootDirectory;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        /// <summary>
        /// comboBoxEditN edits FieldN of the provider, so the Nth combo maps the Nth text column of
        /// a file to one FieldName value held as its EditValue.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit8;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit7;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit6;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit5;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.CheckEdit checkEditHeader;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit9;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;

        public ASCIIFilesDataProviderView()
        {
            // Must run first: populateColumnCombo works on the combo instances created here and
            // would hit null references before it.
            InitializeComponent();

            // These defaults are what a fresh view shows until CopyDefinitionToControls overwrites
            // them. Column 1 starts as None, columns 2 to 8 as the date, time and OHLC fields, and
            // columns 9 and 10 both as TypicalPrice.
            populateColumnCombo(comboBoxEdit1, ASCIIFilesPriceDataProvider.FieldName.None);
            populateColumnCombo(comboBoxEdit2, ASCIIFilesPriceDataProvider.FieldName.DateTimeYYYYMMDD);
            populateColumnCombo(comboBoxEdit3, ASCIIFilesPriceDataProvider.FieldName.DateTimeMMDDYYYY);
            populateColumnCombo(comboBoxEdit4, ASCIIFilesPriceDataProvider.FieldName.DateTimeHHMMSS);
            populateColumnCombo(comboBoxEdit5, ASCIIFilesPriceDataProvider.FieldName.OPEN);
            populateColumnCombo(comboBoxEdit6, ASCIIFilesPriceDataProvider.FieldName.HIGH);
            populateColumnCombo(comboBoxEdit7, ASCIIFilesPriceDataProvider.FieldName.LOW);
            populateColumnCombo(comboBoxEdit8, ASCIIFilesPriceDataProvider.FieldName.CLOSE);
            populateColumnCombo(comboBoxEdit9, ASCIIFilesPriceDataProvider.FieldName.TypicalPrice);
            populateColumnCombo(comboBoxEdit10, ASCIIFilesPriceDataProvider.FieldName.TypicalPrice);
        }

        /// <summary>
        /// Adds the eleven FieldName values as boxed enum values rather than strings, so EditValue
        /// can later be cast straight back to FieldName. Each combo is filled once; a second call
        /// would list every value twice.
        /// </summary>
        private void populateColumnCombo(DevExpress.XtraEditors.ComboBoxEdit cbe,
            ASCIIFilesPriceDataProvider.FieldName initialValue)
        {
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.None);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.DateTimeYYYYMMDD);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.DateTimeMMDDYYYY);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.DateTimeHHMMSS);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.OPEN);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.HIGH);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.LOW);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.CLOSE);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.Volume);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.OpenInterest);
            cbe.Properties.Items.Add(ASCIIFilesPriceDataProvider.FieldName.TypicalPrice);
            // Set after the items exist, so the preselected value matches an entry in the list.
            cbe.EditValue = initialValue;
        }

        protected override void CopyControlsToDefinition(ConfigurationDefinition definition)
        {
            // A direct cast, so passing any other definition type throws InvalidCastException
            // instead of silently skipping fields.
            var adp = (ASCIIFilesPriceDataProvider)definition;
            adp.Description = txtDescription.Text;

            adp.RootFolder = textEditRootDirectory.Text;
            adp.FirstRowIsHeader = checkEditHeader.Checked;

            // Each unboxing cast assumes the combo still holds a FieldName; a null or other
            // EditValue would throw here.
            adp.Field1 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit1.EditValue;
            adp.Field2 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit2.EditValue;
            adp.Field3 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit3.EditValue;
            adp.Field4 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit4.EditValue;
            adp.Field5 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit5.EditValue;
            adp.Field6 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit6.EditValue;
            adp.Field7 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit7.EditValue;
            adp.Field8 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit8.EditValue;
            adp.Field9 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit9.EditValue;
            adp.Field10 = (ASCIIFilesPriceDataProvider.FieldName)comboBoxEdit10.EditValue;
        }

        protected override void CopyDefinitionToControls(ConfigurationDefinition definition)
        {
            var adp = (ASCIIFilesPriceDataProvider)definition;

            // Reads Description through the base type; it is the same object as adp, so this
            // mirrors the write in CopyControlsToDefinition.
            txtDescription.Text = definition.Description;

            textEditRootDirectory.Text = adp.RootFolder;
            checkEditHeader.Checked = adp.FirstRowIsHeader;

            // Field1 to Field10 go back to comboBoxEdit1 to comboBoxEdit10 in the same order they
            // are read out, so loading and then saving keeps the mapping unchanged.
            comboBoxEdit1.EditValue = adp.Field1;
            comboBoxEdit2.EditValue = adp.Field2;
            comboBoxEdit3.EditValue = adp.Field3;
            comboBoxEdit4.EditValue = adp.Field4;
            comboBoxEdit5.EditValue = adp.Field5;
            comboBoxEdit6.EditValue = adp.Field6;
            comboBoxEdit7.EditValue = adp.Field7;
            comboBoxEdit8.EditValue = adp.Field8;
            comboBoxEdit9.EditValue = adp.Field9;
            comboBoxEdit10.EditValue = adp.Field10;
        }

        #region Code for setup rootdirectory.

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            var dir = textEditRootDirectory.Text;

            // An empty folder box falls back to the user's documents root, so the dialog never
            // opens on a blank path.
            if (string.IsNullOrEmpty(dir)) dir = PathResolver.UserDocumentsRoot;

            // Rooting the dialog at the desktop lets the user browse the whole tree; SelectedPath
            // is only preselected when it lies under that root.
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog1.SelectedPath = dir;

            var result = folderBrowserDialog1.ShowDialog();

            // On Cancel or any other result the folder text stays as it was.
            if (result == DialogResult.OK)
                textEditRootDirectory.Text = folderBrowserDialog1.SelectedPath;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes components only on an explicit Dispose call and only when the container was
            // created; the base class then releases its own resources.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: Description on top, the folder group below it, then the File Format
        /// group holding the header check box and the column combos, stacked in 24-pixel rows. The
        /// BeginInit/EndInit pairs and SuspendLayout/ResumeLayout batch these property changes so
        /// layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            comboBoxEdit8 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit7 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit6 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit5 = new DevExpress.XtraEditors.ComboBoxEdit();
            checkEditHeader = new DevExpress.XtraEditors.CheckEdit();
            comboBoxEdit4 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit3 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            txtDescription = new DevExpress.XtraEditors.TextEdit();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            textEditRootDirectory = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            folderBrowserDialog1 = new FolderBrowserDialog();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            comboBoxEdit9 = new DevExpress.XtraEditors.ComboBoxEdit();
            layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            comboBoxEdit10 = new DevExpress.XtraEditors.ComboBoxEdit();
            layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)groupRoot).BeginInit();
            groupRoot.SuspendLayout();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)comboBoxEdit8.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit7.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit6.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit5.Properties).BeginInit();
            ((ISupportInitialize)checkEditHeader.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit4.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit3.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit2.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
            ((ISupportInitialize)txtDescription.Properties).BeginInit();
            ((ISupportInitialize)textEditRootDirectory.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)layoutControlGroup2).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlGroup4).BeginInit();
            ((ISupportInitialize)layoutControlGroup3).BeginInit();
            ((ISupportInitialize)layoutControlItem12).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)layoutControlItem6).BeginInit();
            ((ISupportInitialize)layoutControlItem7).BeginInit();
            ((ISupportInitialize)layoutControlItem8).BeginInit();
            ((ISupportInitialize)layoutControlItem9).BeginInit();
            ((ISupportInitialize)layoutControlItem10).BeginInit();
            ((ISupportInitialize)layoutControlItem11).BeginInit();
            ((ISupportInitialize)layoutControlItem13).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem5).BeginInit();
            ((ISupportInitialize)comboBoxEdit9.Properties).BeginInit();
            ((ISupportInitialize)layoutControlItem14).BeginInit();
            ((ISupportInitialize)comboBoxEdit10.Properties).BeginInit();
            ((ISupportInitialize)layoutControlItem15).BeginInit();
            SuspendLayout();
            // 
            // groupRoot
            // 
            groupRoot.Controls.Add(layoutControl1);
            groupRoot.Text = "ASCII Text File Provider Settings";
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(comboBoxEdit8);
            layoutControl1.Controls.Add(comboBoxEdit7);
            layoutControl1.Controls.Add(comboBoxEdit6);
            layoutControl1.Controls.Add(comboBoxEdit5);
            layoutControl1.Controls.Add(checkEditHeader);
            layoutControl1.Controls.Add(comboBoxEdit4);
            layoutControl1.Controls.Add(comboBoxEdit3);
            layoutControl1.Controls.Add(comboBoxEdit2);
            layoutControl1.Controls.Add(comboBoxEdit1);
            layoutControl1.Controls.Add(txtDescription);
            layoutControl1.Controls.Add(simpleButton1);
            layoutControl1.Controls.Add(textEditRootDirectory);
            layoutControl1.Controls.Add(comboBoxEdit9);
            layoutControl1.Controls.Add(comboBoxEdit10);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(2, 23);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new Rectangle(970, 354, 650, 400);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(542, 589);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // comboBoxEdit8
            // 
            comboBoxEdit8.Location = new Point(91, 333);
            comboBoxEdit8.Name = "comboBoxEdit8";
            comboBoxEdit8.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit8.Size = new Size(431, 20);
            comboBoxEdit8.StyleController = layoutControl1;
            comboBoxEdit8.TabIndex = 13;
            // 
            // comboBoxEdit7
            // 
            comboBoxEdit7.Location = new Point(91, 309);
            comboBoxEdit7.Name = "comboBoxEdit7";
            comboBoxEdit7.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit7.Size = new Size(431, 20);
            comboBoxEdit7.StyleController = layoutControl1;
            comboBoxEdit7.TabIndex = 12;
            // 
            // comboBoxEdit6
            // 
            comboBoxEdit6.Location = new Point(91, 285);
            comboBoxEdit6.Name = "comboBoxEdit6";
            comboBoxEdit6.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit6.Size = new Size(431, 20);
            comboBoxEdit6.StyleController = layoutControl1;
            comboBoxEdit6.TabIndex = 11;
            // 
            // comboBoxEdit5
            // 
            comboBoxEdit5.Location = new Point(91, 261);
            comboBoxEdit5.Name = "comboBoxEdit5";
            comboBoxEdit5.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit5.Size = new Size(431, 20);
            comboBoxEdit5.StyleController = layoutControl1;
            comboBoxEdit5.TabIndex = 10;
            // 
            // checkEditHeader
            // 
            checkEditHeader.EditValue = true;
            checkEditHeader.Location = new Point(8, 110);
            checkEditHeader.Name = "checkEditHeader";
            checkEditHeader.Properties.Caption = "1st row contains header";
            checkEditHeader.Size = new Size(526, 18);
            checkEditHeader.StyleController = layoutControl1;
            checkEditHeader.TabIndex = 14;
            // 
            // comboBoxEdit4
            // 
            comboBoxEdit4.Location = new Point(91, 237);
            comboBoxEdit4.Name = "comboBoxEdit4";
            comboBoxEdit4.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit4.Size = new Size(431, 20);
            comboBoxEdit4.StyleController = layoutControl1;
            comboBoxEdit4.TabIndex = 9;
            // 
            // comboBoxEdit3
            // 
            comboBoxEdit3.Location = new Point(91, 213);
            comboBoxEdit3.Name = "comboBoxEdit3";
            comboBoxEdit3.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit3.Size = new Size(431, 20);
            comboBoxEdit3.StyleController = layoutControl1;
            comboBoxEdit3.TabIndex = 8;
            // 
            // comboBoxEdit2
            // 
            comboBoxEdit2.Location = new Point(91, 189);
            comboBoxEdit2.Name = "comboBoxEdit2";
            comboBoxEdit2.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit2.Size = new Size(431, 20);
            comboBoxEdit2.StyleController = layoutControl1;
            comboBoxEdit2.TabIndex = 7;
            // 
            // comboBoxEdit1
            // 
            comboBoxEdit1.Location = new Point(91, 165);
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit1.Properties.DropDownRows = 8;
            comboBoxEdit1.Size = new Size(431, 20);
            comboBoxEdit1.StyleController = layoutControl1;
            comboBoxEdit1.TabIndex = 6;
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(76, 5);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(461, 20);
            txtDescription.StyleController = layoutControl1;
            txtDescription.TabIndex = 5;
            // 
            // simpleButton1
            // 
            simpleButton1.Location = new Point(463, 55);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(69, 22);
            simpleButton1.StyleController = layoutControl1;
            simpleButton1.TabIndex = 5;
            simpleButton1.Text = "Browse";
            simpleButton1.Click += simpleButton1_Click;
            // 
            // textEditRootDirectory
            // 
            textEditRootDirectory.Location = new Point(81, 55);
            textEditRootDirectory.Name = "textEditRootDirectory";
            textEditRootDirectory.Size = new Size(378, 20);
            textEditRootDirectory.StyleController = layoutControl1;
            textEditRootDirectory.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                emptySpaceItem1, layoutControlGroup2, layoutControlGroup4, layoutControlItem3
            });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup1.Size = new Size(542, 589);
            layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new Point(0, 415);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(536, 168);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "ASCII Files location";
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                layoutControlItem1, layoutControlItem2
            });
            layoutControlGroup2.Location = new Point(0, 24);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            layoutControlGroup2.Size = new Size(536, 57);
            layoutControlGroup2.Text = "Files location";
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = textEditRootDirectory;
            layoutControlItem1.CustomizationFormText = "Directory";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(453, 26);
            layoutControlItem1.Text = "Folder";
            layoutControlItem1.TextSize = new Size(59, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButton1;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new Point(453, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(73, 26);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            layoutControlGroup4.CustomizationFormText = "File Format";
            layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                layoutControlGroup3, layoutControlItem13
            });
            layoutControlGroup4.Location = new Point(0, 81);
            layoutControlGroup4.Name = "layoutControlGroup4";
            layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup4.Size = new Size(536, 334);
            layoutControlGroup4.Text = "File Format";
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.CustomizationFormText = "Columns";
            layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                layoutControlItem12, layoutControlItem4, layoutControlItem6, layoutControlItem7,
                layoutControlItem8, layoutControlItem9, layoutControlItem10, layoutControlItem11,
                layoutControlItem14, layoutControlItem15
            });
            layoutControlGroup3.Location = new Point(0, 22);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.Size = new Size(530, 285);
            layoutControlGroup3.Text = "Columns";
            // 
            // layoutControlItem12
            // 
            layoutControlItem12.Control = comboBoxEdit8;
            layoutControlItem12.CustomizationFormText = "Column 8";
            layoutControlItem12.Location = new Point(0, 168);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new Size(506, 24);
            layoutControlItem12.Text = "Column 8";
            layoutControlItem12.TextSize = new Size(59, 13);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = comboBoxEdit1;
            layoutControlItem4.CustomizationFormText = "Column 1";
            layoutControlItem4.Location = new Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(506, 24);
            layoutControlItem4.Text = "Column 1";
            layoutControlItem4.TextSize = new Size(59, 13);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = comboBoxEdit2;
            layoutControlItem6.CustomizationFormText = "Column 2";
            layoutControlItem6.Location = new Point(0, 24);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new Size(506, 24);
            layoutControlItem6.Text = "Column 2";
            layoutControlItem6.TextSize = new Size(59, 13);
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = comboBoxEdit3;
            layoutControlItem7.CustomizationFormText = "Column 3";
            layoutControlItem7.Location = new Point(0, 48);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(506, 24);
            layoutControlItem7.Text = "Column 3";
            layoutControlItem7.TextSize = new Size(59, 13);
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = comboBoxEdit4;
            layoutControlItem8.CustomizationFormText = "Column 4";
            layoutControlItem8.Location = new Point(0, 72);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new Size(506, 24);
            layoutControlItem8.Text = "Column 4";
            layoutControlItem8.TextSize = new Size(59, 13);
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = comboBoxEdit5;
            layoutControlItem9.CustomizationFormText = "Column 5";
            layoutControlItem9.Location = new Point(0, 96);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new Size(506, 24);
            layoutControlItem9.Text = "Column 5";
            layoutControlItem9.TextSize = new Size(59, 13);
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = comboBoxEdit6;
            layoutControlItem10.CustomizationFormText = "Column 6";
            layoutControlItem10.Location = new Point(0, 120);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new Size(506, 24);
            layoutControlItem10.Text = "Column 6";
            layoutControlItem10.TextSize = new Size(59, 13);
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = comboBoxEdit7;
            layoutControlItem11.CustomizationFormText = "Column 7";
            layoutControlItem11.Location = new Point(0, 144);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new Size(506, 24);
            layoutControlItem11.Text = "Column 7";
            layoutControlItem11.TextSize = new Size(59, 13);
            // 
            // layoutControlItem13
            // 
            layoutControlItem13.Control = checkEditHeader;
            layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            layoutControlItem13.Location = new Point(0, 0);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new Size(530, 22);
            layoutControlItem13.TextSize = new Size(0, 0);
            layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = txtDescription;
            layoutControlItem3.CustomizationFormText = "Description";
            layoutControlItem3.Location = new Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(536, 24);
            layoutControlItem3.Text = "Description";
            layoutControlItem3.TextSize = new Size(59, 13);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = comboBoxEdit1;
            layoutControlItem5.CustomizationFormText = "Column 1";
            layoutControlItem5.Location = new Point(0, 80);
            layoutControlItem5.Name = "layoutControlItem4";
            layoutControlItem5.Size = new Size(456, 24);
            layoutControlItem5.Text = "Column 1";
            layoutControlItem5.TextSize = new Size(53, 13);
            // 
            // comboBoxEdit9
            // 
            comboBoxEdit9.Location = new Point(91, 357);
            comboBoxEdit9.Name = "comboBoxEdit9";
            comboBoxEdit9.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit9.Size = new Size(431, 20);
            comboBoxEdit9.StyleController = layoutControl1;
            comboBoxEdit9.TabIndex = 15;
            // 
            // layoutControlItem14
            // 
            layoutControlItem14.Control = comboBoxEdit9;
            layoutControlItem14.CustomizationFormText = "Column 9";
            layoutControlItem14.Location = new Point(0, 192);
            layoutControlItem14.Name = "layoutControlItem14";
            layoutControlItem14.Size = new Size(506, 24);
            layoutControlItem14.Text = "Column 9";
            layoutControlItem14.TextSize = new Size(59, 13);
            // 
            // comboBoxEdit10
            // 
            comboBoxEdit10.Location = new Point(91, 381);
            comboBoxEdit10.Name = "comboBoxEdit10";
            comboBoxEdit10.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            comboBoxEdit10.Size = new Size(431, 20);
            comboBoxEdit10.StyleController = layoutControl1;
            comboBoxEdit10.TabIndex = 16;
            // 
            // layoutControlItem15
            // 
            layoutControlItem15.Control = comboBoxEdit10;
            layoutControlItem15.CustomizationFormText = "Column 10";
            layoutControlItem15.Location = new Point(0, 216);
            layoutControlItem15.Name = "layoutControlItem15";
            layoutControlItem15.Size = new Size(506, 24);
            layoutControlItem15.Text = "Column 10";
            layoutControlItem15.TextSize = new Size(59, 13);
            // 
            // ASCIIFilesDataProviderView
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "ASCIIFilesDataProviderView";
            ((ISupportInitialize)groupRoot).EndInit();
            groupRoot.ResumeLayout(false);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)comboBoxEdit8.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit7.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit6.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit5.Properties).EndInit();
            ((ISupportInitialize)checkEditHeader.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit4.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit3.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit2.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit1.Properties).EndInit();
            ((ISupportInitialize)txtDescription.Properties).EndInit();
            ((ISupportInitialize)textEditRootDirectory.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)layoutControlGroup2).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlGroup4).EndInit();
            ((ISupportInitialize)layoutControlGroup3).EndInit();
            ((ISupportInitialize)layoutControlItem12).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)layoutControlItem6).EndInit();
            ((ISupportInitialize)layoutControlItem7).EndInit();
            ((ISupportInitialize)layoutControlItem8).EndInit();
            ((ISupportInitialize)layoutControlItem9).EndInit();
            ((ISupportInitialize)layoutControlItem10).EndInit();
            ((ISupportInitialize)layoutControlItem11).EndInit();
            ((ISupportInitialize)layoutControlItem13).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)layoutControlItem5).EndInit();
            ((ISupportInitialize)comboBoxEdit9.Properties).EndInit();
            ((ISupportInitialize)layoutControlItem14).EndInit();
            ((ISupportInitialize)comboBoxEdit10.Properties).EndInit();
            ((ISupportInitialize)layoutControlItem15).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Shows a MetaStock price provider's description and root folder in two text boxes. The two
 * overrides copy those values between the definition and the boxes, one in each direction. Browse
 * picks the folder with a folder dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls
{
    /// <summary>
    /// Settings view for a MetaStockPriceDataProvider: its description and the MetaStock folder
    /// (the one holding the MASTER file).
    /// </summary>
    internal sealed class MetaStockDataProviderView : DataProviderView
    {
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.LabelControl labelFolder;
        private DevExpress.XtraEditors.TextEdit textEditRootDirectory;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;

        public MetaStockDataProviderView()
        {
            InitializeComponent();
        }

        protected override void CopyControlsToDefinition(ConfigurationDefinition definition)
        {
            // The cast throws when this view is handed a definition of another type; both texts
            // are stored exactly as typed.
            var provider = (MetaStockPriceDataProvider)definition;
            provider.Description = txtDescription.Text;
            provider.RootFolder = textEditRootDirectory.Text;
        }

        protected override void CopyDefinitionToControls(ConfigurationDefinition definition)
        {
            var provider = (MetaStockPriceDataProvider)definition;
            txtDescription.Text = provider.Description;
            textEditRootDirectory.Text = provider.RootFolder;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // An empty box opens the dialog at the user's documents root, otherwise at the
                // typed path; Cancel leaves the box unchanged.
                dialog.SelectedPath = string.IsNullOrEmpty(textEditRootDirectory.Text) ? PathResolver.UserDocumentsRoot : textEditRootDirectory.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textEditRootDirectory.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// groupRoot comes from the base view; the editors sit at fixed points inside it and are
        /// anchored right so they widen with it.
        /// </summary>
        private void InitializeComponent()
        {
            labelDescription = new DevExpress.XtraEditors.LabelControl();
            txtDescription = new DevExpress.XtraEditors.TextEdit();
            labelFolder = new DevExpress.XtraEditors.LabelControl();
            textEditRootDirectory = new DevExpress.XtraEditors.TextEdit();
            btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)groupRoot).BeginInit();
            groupRoot.SuspendLayout();
            ((ISupportInitialize)txtDescription.Properties).BeginInit();
            ((ISupportInitialize)textEditRootDirectory.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupRoot
            // 
            // Sized as the view before the anchored editors join it, so they keep inside its right edge.
            groupRoot.Size = new Size(452, 300);
            groupRoot.Controls.Add(labelDescription);
            groupRoot.Controls.Add(txtDescription);
            groupRoot.Controls.Add(labelFolder);
            groupRoot.Controls.Add(textEditRootDirectory);
            groupRoot.Controls.Add(btnBrowse);
            groupRoot.Text = "MetaStock Folder";
            // 
            // labelDescription
            // 
            labelDescription.Location = new Point(12, 34);
            labelDescription.Name = "labelDescription";
            labelDescription.Text = "Description";
            // 
            // txtDescription
            // 
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(90, 31);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(350, 20);
            txtDescription.TabIndex = 0;
            // 
            // labelFolder
            // 
            labelFolder.Location = new Point(12, 62);
            labelFolder.Name = "labelFolder";
            labelFolder.Text = "Folder";
            // 
            // textEditRootDirectory
            // 
            textEditRootDirectory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEditRootDirectory.Location = new Point(90, 59);
            textEditRootDirectory.Name = "textEditRootDirectory";
            textEditRootDirectory.Size = new Size(270, 20);
            textEditRootDirectory.TabIndex = 1;
            // 
            // btnBrowse
            // 
            btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowse.Location = new Point(366, 57);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(74, 23);
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "Browse...";
            btnBrowse.Click += btnBrowse_Click;
            // 
            // MetaStockDataProviderView
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "MetaStockDataProviderView";
            Size = new Size(452, 300);
            ((ISupportInitialize)groupRoot).EndInit();
            groupRoot.ResumeLayout(false);
            ((ISupportInitialize)txtDescription.Properties).EndInit();
            ((ISupportInitialize)textEditRootDirectory.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

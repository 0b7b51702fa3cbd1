/*
 * A fixed-size DevExpress dialog with one path field, a Browse button that hands that path to a
 * standard open-file dialog, and OK/Cancel buttons that Enter and Escape also trigger. It holds no
 * state of its own beyond the text field.
 */
using System;
using System.Windows.Forms;

namespace JalveVel.Controls
{
    /// <summary>
    /// Dialog of the PELRATRA warehouse indexes and convert reports: it collects the warehouse
    /// HTML file. The caller reads textEditFilename after OK; the OK and Cancel buttons close the
    /// dialog through their DialogResult.
    /// </summary>
    public class WarehouseIndexesSettingsForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelFilename;
        public DevExpress.XtraEditors.TextEdit textEditFilename;
        private DevExpress.XtraEditors.SimpleButton btnBrowseFile;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        public WarehouseIndexesSettingsForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs on every load of the dialog, after the base class has raised its Load event.
            SecurityChartPopupManager.Instance.CancelTopMost();
        }

        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            // Seeding FileName with the typed path opens the file dialog on it; cancelling the
            // file dialog leaves the typed text unchanged.
            this.openFileDialog1.FileName = this.textEditFilename.Text;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                this.textEditFilename.Text = this.openFileDialog1.FileName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelFilename = new DevExpress.XtraEditors.LabelControl();
            textEditFilename = new DevExpress.XtraEditors.TextEdit();
            btnBrowseFile = new DevExpress.XtraEditors.SimpleButton();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            SuspendLayout();
            labelFilename.Location = new System.Drawing.Point(12, 12);
            labelFilename.Name = "labelFilename";
            labelFilename.Text = "Select PELRATRA Warehouse File";
            textEditFilename.Location = new System.Drawing.Point(12, 32);
            textEditFilename.Name = "textEditFilename";
            textEditFilename.Size = new System.Drawing.Size(370, 20);
            textEditFilename.TabIndex = 0;
            btnBrowseFile.Location = new System.Drawing.Point(388, 31);
            btnBrowseFile.Name = "btnBrowseFile";
            btnBrowseFile.Size = new System.Drawing.Size(67, 22);
            btnBrowseFile.TabIndex = 1;
            btnBrowseFile.Text = "Browse";
            btnBrowseFile.Click += new EventHandler(btnBrowseFile_Click);
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(254, 72);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(95, 22);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(360, 72);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(95, 22);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            openFileDialog1.Filter = "HTML files (*.htm;*.html)|*.htm;*.html|All files (*.*)|*.*";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(467, 106);
            Controls.Add(labelFilename);
            Controls.Add(textEditFilename);
            Controls.Add(btnBrowseFile);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WarehouseIndexesSettingsForm";
            Text = "PELRATRA Warehouse Indexes";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

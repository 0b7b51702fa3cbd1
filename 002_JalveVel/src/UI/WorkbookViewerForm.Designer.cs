using System.Windows.Forms;

namespace JalveVel.UI
{
    partial class WorkbookViewerForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            workbookViewerUserControl1 = new WorkbookViewerUserControl();
            SuspendLayout();
            // 
            // workbookViewerUserControl1
            // 
            workbookViewerUserControl1.AllowEditing = false;
            workbookViewerUserControl1.Dock = DockStyle.Fill;
            workbookViewerUserControl1.IsLinked = false;
            workbookViewerUserControl1.Location = new System.Drawing.Point(0, 0);
            workbookViewerUserControl1.Margin = new Padding(3, 2, 3, 2);
            workbookViewerUserControl1.Name = "workbookViewerUserControl1";
            workbookViewerUserControl1.Size = new System.Drawing.Size(1061, 544);
            workbookViewerUserControl1.TabIndex = 0;
            workbookViewerUserControl1.Load += WorkbookViewerUserControl1_Load;
            // 
            // WorkbookViewerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1061, 544);
            Controls.Add(workbookViewerUserControl1);
            FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.None;
            Margin = new Padding(3, 2, 3, 2);
            Name = "WorkbookViewerForm";
            Text = "JalveVel Spreadsheet Viewer";
            FormClosing += WorkbookViewerForm_FormClosing;
            ResumeLayout(false);
        }

        #endregion

        internal WorkbookViewerUserControl workbookViewerUserControl1;
    }
}

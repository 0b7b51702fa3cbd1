using JalveVel.Controls;
namespace JalveVel.Reports.SelectorStatisticsModule {
    partial class EntriesExitsWorkbookView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntriesExitsWorkbookView));
            this.workbookView1 = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.notePanel = new CustomNotePanel();
            this.SuspendLayout();
            // 
            // workbookView1
            // 
            this.workbookView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workbookView1.FormulaBar = null;
            this.workbookView1.Location = new System.Drawing.Point(0, 0);
            this.workbookView1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.workbookView1.Name = "workbookView1";
            this.workbookView1.Size = new System.Drawing.Size(1065, 541);
            this.workbookView1.TabIndex = 0;
            this.workbookView1.WorkbookSetState = resources.GetString("workbookView1.WorkbookSetState");
            this.workbookView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.workbookView1_MouseMove);
            // 
            // notePanel
            //
            this.notePanel.BackColor = System.Drawing.SystemColors.Info;
            this.notePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.notePanel.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.notePanel.ForeColor = System.Drawing.SystemColors.InfoText;
            this.notePanel.Location = new System.Drawing.Point(0, 541);
            this.notePanel.Name = "notePanel";
            this.notePanel.Size = new System.Drawing.Size(1065, 40);
            this.notePanel.TabIndex = 1;
            this.notePanel.TabStop = false;
            this.notePanel.Text = "Run a scan to populate this workbook with entry and exit events.";
            this.notePanel.Visible = true;
            // 
            // EntriesExitsWorkbookView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.workbookView1);
            this.Controls.Add(this.notePanel);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "EntriesExitsWorkbookView";
            this.Size = new System.Drawing.Size(1065, 581);
            this.ResumeLayout(false);
        }

        #endregion

        private SpreadsheetGear.Windows.Forms.WorkbookView workbookView1;
        private CustomNotePanel notePanel;

        private static string description = "This view shows all events that have been found using the configured selectors. You can double click an event to see the chart and you can view the various event reports";
        private static string title = "Event Grid";
    }
}

namespace JalveVel.Controls {
    partial class TemplateView {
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

        #region Designer generated code

        private void InitializeComponent() {
            this.workbookView1 = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.SuspendLayout();
            // 
            // workbookView1
            // 
            this.workbookView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workbookView1.Location = new System.Drawing.Point(0, 0);
            this.workbookView1.Name = "workbookView1";
            this.workbookView1.Size = new System.Drawing.Size(760, 555);
            this.workbookView1.TabIndex = 0;
            // 
            // TemplateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.workbookView1);
            this.Name = "TemplateView";
            this.Size = new System.Drawing.Size(760, 555);
            this.ResumeLayout(false);

        }

        #endregion

        public SpreadsheetGear.Windows.Forms.WorkbookView workbookView1;
    }
}

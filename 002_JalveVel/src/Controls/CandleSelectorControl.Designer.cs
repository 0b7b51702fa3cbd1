namespace JalveVel.Controls
{
    internal sealed partial class CandleSelectorControl
    {
        private System.ComponentModel.IContainer components;
        private JalveVel.Controls.PopupSeriesFunctionControl popupSeriesFunctionControl1;
        private JalveVel.Controls.EnumComboBoxEdit enumComboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;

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
            this.popupSeriesFunctionControl1 = new JalveVel.Controls.PopupSeriesFunctionControl();
            this.enumComboBoxEdit1 = new JalveVel.Controls.EnumComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            //
            // popupSeriesFunctionControl1
            //
            this.popupSeriesFunctionControl1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.popupSeriesFunctionControl1.Location = new System.Drawing.Point(4, 26);
            this.popupSeriesFunctionControl1.Name = "popupSeriesFunctionControl1";
            this.popupSeriesFunctionControl1.SelectedObject = null;
            this.popupSeriesFunctionControl1.Size = new System.Drawing.Size(295, 20);
            this.popupSeriesFunctionControl1.TabIndex = 0;
            //
            // enumComboBoxEdit1
            //
            this.enumComboBoxEdit1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.enumComboBoxEdit1.Location = new System.Drawing.Point(4, 78);
            this.enumComboBoxEdit1.Name = "enumComboBoxEdit1";
            this.enumComboBoxEdit1.SelectedEnum = null;
            this.enumComboBoxEdit1.Size = new System.Drawing.Size(295, 20);
            this.enumComboBoxEdit1.TabIndex = 1;
            //
            // labelControl1
            //
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(4, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(138, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Candle Pattern Function:";
            //
            // labelControl2
            //
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(4, 59);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 13);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Significance:";
            //
            // CandleSelectorControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.enumComboBoxEdit1);
            this.Controls.Add(this.popupSeriesFunctionControl1);
            this.Name = "CandleSelectorControl";
            this.Size = new System.Drawing.Size(302, 123);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

namespace JalveVel.Controls
{
    internal sealed partial class ChartAreaScriptParameters
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private JalveVel.Controls.ChartScriptParameters chartScriptParameters1;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chartScriptParameters1 = new JalveVel.Controls.ChartScriptParameters();
            this.SuspendLayout();
            // 
            // chartScriptParameters1
            // 
            this.chartScriptParameters1.AutoSize = true;
            this.chartScriptParameters1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartScriptParameters1.Location = new System.Drawing.Point(0, 0);
            this.chartScriptParameters1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartScriptParameters1.Name = "chartScriptParameters1";
            this.chartScriptParameters1.Size = new System.Drawing.Size(357, 280);
            this.chartScriptParameters1.TabIndex = 0;
            // 
            // ChartAreaScriptParameters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.chartScriptParameters1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ChartAreaScriptParameters";
            this.Size = new System.Drawing.Size(357, 280);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

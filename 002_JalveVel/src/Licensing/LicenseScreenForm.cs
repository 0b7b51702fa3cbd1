/*
 * Builds a borderless, untitled window kept out of the taskbar, with a zoomed picture above a
 * centred caption; subclasses supply both through the protected constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalveVel.Licensing
{
    /// <summary>
    /// The borderless screen shared by the splash and wait screens: a picture and a caption.
    /// </summary>
    public abstract class LicenseScreenForm : XtraForm
    {
        private IContainer components;
        private PictureBox picture;
        private LabelControl lblCaption;

        protected LicenseScreenForm(Image image, string caption)
        {
            InitializeComponent();
            picture.Image = image;
            lblCaption.Text = caption;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The caption is added after the picture, so it docks to the bottom first and the picture
        /// fills the rest instead of lying under it.
        /// </summary>
        private void InitializeComponent()
        {
            picture = new PictureBox();
            lblCaption = new LabelControl();
            ((ISupportInitialize)picture).BeginInit();
            SuspendLayout();
            // 
            // picture
            // 
            picture.Dock = DockStyle.Fill;
            picture.Name = "picture";
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.TabIndex = 0;
            picture.TabStop = false;
            // 
            // lblCaption
            // 
            lblCaption.AutoSize = false;
            lblCaption.Dock = DockStyle.Bottom;
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(400, 30);
            lblCaption.TabIndex = 1;
            lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LicenseScreenForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(400, 250);
            Controls.Add(picture);
            Controls.Add(lblCaption);
            FormBorderStyle = FormBorderStyle.None;
            Name = "LicenseScreenForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)picture).EndInit();
            ResumeLayout(false);
        }
    }
}

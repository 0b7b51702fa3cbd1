/*
 * Shows a chart script's description in a titled "Description" group, centered on one line and cut
 * with an ellipsis at a word break when it is too long.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using DevExpress.Utils;
using JalveVel.Edge.Scripting;

namespace JalveVel.Controls
{
    public class ChartScriptDescription : DevExpress.XtraEditors.XtraUserControl
    {
        // Private Members
        IContainer components = null;

        LayoutControl layoutControl1;
        LayoutControlGroup layoutControlGroup1;
        LayoutControlGroup layoutControlGroup2;
        SimpleLabelItem lblDescription;

        // Construction
        public ChartScriptDescription()
        {
            InitializeComponent();
        }

        public void SetFormulaBase(FormulaBase fb)
        {
            // Empty text and the placeholder text, matched ignoring case, both show the fallback
            // message.
            if ( string.IsNullOrEmpty(fb.Description) || string.Compare(fb.Description, "modify this script or add a new one", true) == 0 )
            {
                this.lblDescription.Text = "The selected chart script does not have a description.";
                return;
            }

            this.lblDescription.Text = fb.Description;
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
        /// Designer layout: a borderless root group holds one captioned group, which holds the
        /// single label.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new LayoutControl();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlGroup2 = new LayoutControlGroup();
            lblDescription = new SimpleLabelItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblDescription)).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(325, 120);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlGroup2 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(325, 120);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { lblDescription });
            layoutControlGroup2.Location = new Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup2.Size = new Size(325, 120);
            layoutControlGroup2.Text = "Description";
            // 
            // lblDescription
            // 
            lblDescription.AllowHotTrack = false;
            lblDescription.AppearanceItemCaption.Options.UseTextOptions = true;
            lblDescription.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Center;
            lblDescription.AppearanceItemCaption.TextOptions.Trimming = Trimming.EllipsisWord;
            lblDescription.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Center;
            lblDescription.AppearanceItemCaption.TextOptions.WordWrap = WordWrap.NoWrap;
            lblDescription.Location = new Point(0, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(319, 96);
            lblDescription.Text = "The selected chart script does not have a description.";
            lblDescription.TextAlignMode = TextAlignModeItem.CustomSize;
            lblDescription.TextSize = new Size(257, 13);
            // 
            // ChartScriptDescription
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layoutControl1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ChartScriptDescription";
            Size = new Size(325, 120);
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblDescription)).EndInit();
            ResumeLayout(false);
        }
    }
}

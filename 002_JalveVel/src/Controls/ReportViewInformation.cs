/*
 * Read-only panel that shows the document at PathResolver.ApplicationReportViewInformation, loaded
 * in simple view when the control loads. If that file is absent, the editor stays empty.
 */
using System;
using JalveVel.Core;
using System.IO;

namespace JalveVel.Controls
{
	public class ReportViewInformation : DevExpress.XtraEditors.XtraUserControl
	{
		private DevExpress.XtraRichEdit.RichEditControl richEditControl1;
		private System.ComponentModel.IContainer components = null;
		
		public ReportViewInformation()
		{
			InitializeComponent();
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Checked first so a missing file simply leaves the editor blank.
			if (File.Exists(PathResolver.ApplicationReportViewInformation))
			{
				// Simple view lays the text out without page boundaries.
				this.richEditControl1.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
				this.richEditControl1.LoadDocument(PathResolver.ApplicationReportViewInformation);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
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
			this.richEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
			this.SuspendLayout();
			// 
			// richEditControl1
			// 
			this.richEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richEditControl1.Location = new System.Drawing.Point(0, 0);
			this.richEditControl1.Name = "richEditControl1";
			this.richEditControl1.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
			this.richEditControl1.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
			this.richEditControl1.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
			this.richEditControl1.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
			this.richEditControl1.ReadOnly = true;
			this.richEditControl1.ShowCaretInReadOnly = false;
			this.richEditControl1.Size = new System.Drawing.Size(555, 428);
			this.richEditControl1.TabIndex = 0;
			// 
			// ReportViewInformation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.richEditControl1);
			this.Name = "ReportViewNoReports";
			this.Size = new System.Drawing.Size(555, 428);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

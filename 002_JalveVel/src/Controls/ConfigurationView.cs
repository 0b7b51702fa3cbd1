/*
 * Base editing panel for one ConfigurationDefinition. Assigning Definition pushes its values into
 * the controls, and ControlsToDefinition pulls them back. ValidateControlValues and
 * PrepareForClose pass through to overridable hooks. Every hook here is empty or returns true, so
 * a plain instance shows nothing and always validates. Subclasses supply the real copying, checks
 * and close handling.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Edge;

namespace JalveVel.Controls
{
	internal class ConfigurationView : XtraUserControl
	{
		ConfigurationDefinition definition;
		private IContainer components;

		public ConfigurationView()
		{
			this.InitializeComponent();
		}

		public ConfigurationDefinition Definition
		{
			get { return this.definition; }
			set
			{
				// The field is stored before copying, so an override that reads Definition while
				// filling the controls sees the new value, not the previous one.
				this.definition = value;
				DefinitionToControls(definition);
			}
		}
		public bool ValidateControlValues()
		{
			return this.ValidateView();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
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
			this.SuspendLayout();
			// 
			// ConfigurationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "ConfigurationView";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.Size = new System.Drawing.Size(352, 371);
			this.ResumeLayout(false);

		}
		#endregion

		//Definition to View............
		public void ControlsToDefinition(ConfigurationDefinition definition)
		{
			this.CopyControlsToDefinition(this.definition);
		}

		public void DefinitionToControls(ConfigurationDefinition definition)
		{
			this.CopyDefinitionToControls(definition);
		}

		protected virtual void CopyDefinitionToControls(ConfigurationDefinition definition)
		{
		}

		protected virtual void CopyControlsToDefinition(ConfigurationDefinition definition)
		{
		}

		protected virtual bool ValidateView()
		{
			//Nothing to validate
			return true;
		}

		//owned by parent
		public void PrepareForClose(object sender, FormClosingEventArgs e)
		{
			OnPrepareForClose(sender, e);
		}

		/// <summary>
		/// Called from the owning form's closing event, so an override can set e.Cancel to keep the
		/// form open.
		/// </summary>
		protected virtual void OnPrepareForClose(object sender, FormClosingEventArgs e)
		{
		}
	}
}

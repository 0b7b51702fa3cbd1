/*
 * Coordinates the definitions dialog with whichever ConfigurationView is current. It forwards
 * save, validate and set requests to that view, and passes the dialog's closing event to the
 * view's PrepareForClose. Each public method in the subclass region only calls a protected virtual
 * counterpart. The base versions do nothing or return null, so a subclass decides how views are
 * chosen and how definitions are created, loaded, saved and reset.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JalveVel.Edge;
using DevExpress.XtraEditors;

namespace JalveVel.Controls
{
	internal class ConfigurationViewManager
	{
		protected GroupControl controlContainer;
		protected ConfigurationView currentView;
		protected DefinitionsManagementForm mainDialog;

		public ConfigurationViewManager(DefinitionsManagementForm mainDialog)
		{
			this.mainDialog = mainDialog;
			// The handler stays subscribed for the manager's lifetime, so whichever view is
			// current when closing starts can react or cancel.
			this.mainDialog.FormClosing += new FormClosingEventHandler(OnMainDialogFormClosing);
		}

		void OnMainDialogFormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.currentView != null)
			{
				this.currentView.PrepareForClose(sender, e);
			}
		}

		public GroupControl ViewContainer
		{
			set { this.controlContainer = value; }
		}

		public void EnsureCorrectView(ConfigurationDefinition definition)
		{
			this.ensureCorrectView(definition);
		}

		public void SaveCurrentDefinition()
		{
			if (this.currentView != null)
			{
				// Writes the edited control values back into the definition the view is showing.
				this.currentView.ControlsToDefinition(this.currentView.Definition);
			}
		}

		public bool ValidateControlValues()
		{
			// With no current view there is nothing to check, so validation passes.
			bool valid = true;
			if (this.currentView != null)
			{
				valid = this.currentView.ValidateControlValues();
			}
			return valid;
		}

		public void SetDefinition(ConfigurationDefinition definition)
		{
			this.currentView.Definition = definition;
		}
		#region Methods for subclasses

		public ConfigurationDefinition GetNewConfigurationItem()
		{
			return this.getNewConfigurationItem();
		}

		public List<ConfigurationDefinition> LoadDefinitions()
		{
			return this.loadDefinitions();
		}

		public void SaveDefinitions(List<ConfigurationDefinition> definitions)
		{
			this.saveDefinitions(definitions);
		}

		public void ResetDefinitions()
		{
			this.resetDefinitions();
		}

		protected virtual ConfigurationDefinition getNewConfigurationItem()
		{
			return null;
		}

		protected virtual List<ConfigurationDefinition> loadDefinitions()
		{
			// The base returns null; DefinitionsGrid.SetEditableDefinitionCollection ignores a
			// null list rather than clearing its rows.
			return null;
		}

		protected virtual void saveDefinitions(List<ConfigurationDefinition> definitions)
		{
		}

		protected virtual void ensureCorrectView(ConfigurationDefinition definition)
		{
		}

		protected virtual void resetDefinitions()
		{
		}

		#endregion

	}
}

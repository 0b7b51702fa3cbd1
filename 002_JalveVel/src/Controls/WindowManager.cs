/*
 * Process-wide singleton that carries application actions: opening user folders in Explorer,
 * showing configuration dialogs modally, tracking the current entry and exit ScanInfo, and sending
 * the user to web pages. Setting either scan info raises its matching event and then refreshes the
 * trade simulation reports with both current values, so listeners and reports stay on the same
 * pair. Web commands go through RedirectBrowser, which asks BrowserLauncher for the address and
 * opens it through the shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Dialogs;
using JalveVel.Edge;
using JalveVel.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using Newtonsoft.Json;
using System.Linq;
using System.Xml.Serialization;

namespace JalveVel.Controls
{
	internal sealed class WindowManager
	{
		/// <summary>
		/// Created once with the type, before first use of Instance; the private constructor keeps
		/// it the only instance.
		/// </summary>
		private static readonly WindowManager singleton = new WindowManager();
		/// <summary>
		/// Plain counter that callers keep through NumWorkbookViewerFormsOpen; nothing here changes
		/// or bounds it.
		/// </summary>
		private int numWorkbookViewerFormsOpen = 0;
		private UI.JalveVelForm mdiParent;
		private XtraTabControl tabControl;

		/// <summary>
		/// Both start as empty ScanInfo objects rather than null, so the getters return an object
		/// before anything is set.
		/// </summary>
		private ScanInfo currentEntryScanInfo = new ScanInfo();
		private ScanInfo currentExitScanInfo = new ScanInfo();

		#region General Operation

		/// <summary>
		/// Constructor.
		/// </summary>
		private WindowManager()
		{
			// Runs once because the singleton is the only instance, so the handler is attached a
			// single time.
			Application.ApplicationExit += new System.EventHandler(this.Application_ApplicationExit);
		}

		#endregion

		#region Windowing Code
		private void Application_ApplicationExit(object sender, EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Access to singleton WindowManager instance.
		/// </summary>
		public static WindowManager Instance
		{
			get
			{
				return singleton;
			}
		}

		public int NumWorkbookViewerFormsOpen
		{
			get { return numWorkbookViewerFormsOpen; }
			set { numWorkbookViewerFormsOpen = value; }
		}

		public void ExecuteOpenTemplateLibraryLocation()
		{
			string path = PathResolver.ExcelTemplatesDir;
			// The folder path is passed as Explorer's argument, so Explorer opens a window on that
			// folder.
			Process.Start("explorer.exe", path);
		}

		public void ExecuteOpenSeriesSelectorsFolderCommand(Command cmd)
		{
			string path = PathResolver.UserSelectorsSeriesDir;
			Process.Start("explorer.exe", path);
		}

		public void ExecuteOpenEventSelectorsFolderCommand(Command cmd)
		{
			string path = PathResolver.UserSelectorsEventDir;
			Process.Start("explorer.exe", path);
		}

		public void ExecuteOpenLogsFolderCommand(Command cmd)
		{
			string path = PathResolver.UserLogDir;
			Process.Start("explorer.exe", path);
		}

		public void ExecuteOpenSymbolListsFolderCommand(Command cmd)
		{
			string path = PathResolver.UserSymbolListsDir;
			Process.Start("explorer.exe", path);
		}

		public void ExecuteOpenSnapshotsFolderCommand(Command cmd)
		{
			string path = PathResolver.UserSnapshotsDir;
			Process.Start("explorer.exe", path);
		}

		//Configure
		public void ExecuteConfigureProvidersCommand(Command cmd)
		{
			DefinitionsManagementForm dialog = ConfigurationFormFactory.NewDataProviderManagementForm();
			// ShowDialog blocks until the user closes the dialog.
			dialog.ShowDialog();
		}

		public void ExecuteConfigureIntradayProvidersCommand(Command cmd)
		{
			DefinitionsManagementForm dialog = ConfigurationFormFactory.NewIntradayDataProviderManagementForm();
			dialog.ShowDialog();
		}

		public void ExecuteConfigureCustomDateRangesCommand(Command cmd)
		{
			PredefinedDateEdit configForm = new PredefinedDateEdit();
			configForm.ShowDialog();
		}

		public void ExecuteConfigureCandlePatternSettings(Command cmd)
		{
			CandleOptionsControl form = new CandleOptionsControl();
			form.ShowDialog();
		}

		internal event EventHandler<EventsChangedEventArgs> entryEventsChanged;
		internal event EventHandler<EventsChangedEventArgs> exitEventsChanged;

		//
		//JalveVel START
		//

		internal JalveVel.UI.JalveVelForm MdiParent
		{
			get { return mdiParent; }
			set
			{
				mdiParent = value;
			}
		}

		internal DevExpress.XtraTab.XtraTabControl TabControl
		{
			set { tabControl = value; }
		}

		private bool isFormVisible(Form form)
		{
			// False for a null form, a form being disposed, or one that is hidden.
			return form != null && !form.Disposing && form.Visible;
		}

		internal ScanInfo CurrentEntryScanInfo
		{
			get { return currentEntryScanInfo; }
			set
			{
				currentEntryScanInfo = value;
				// Listeners are told before the reports update, and the reports get the new entry
				// together with the unchanged exit scan info.
				raiseEntryEventsChanged(value);
				JalveVel.UI.TradeSimulationUserControl.Instance.UpdateReports(currentEntryScanInfo, currentExitScanInfo);
			}
		}

		internal ScanInfo CurrentExitScanInfo
		{
			get { return currentExitScanInfo; }
			set
			{
				currentExitScanInfo = value;
				raiseExitEventsChanged(value);
				// Mirrors the entry setter: exit listeners first, then the reports with both
				// current values.
				JalveVel.UI.TradeSimulationUserControl.Instance.UpdateReports(currentEntryScanInfo, currentExitScanInfo);
			}
		}

		private void raiseEntryEventsChanged(ScanInfo scanInfo)
		{
			// The event is null when nobody has subscribed, so the check avoids a
			// NullReferenceException.
			if (entryEventsChanged != null)
			{
				entryEventsChanged(this, new EventsChangedEventArgs(scanInfo));
			}
		}

		private void raiseExitEventsChanged(ScanInfo scanInfo)
		{
			if (exitEventsChanged != null)
			{
				exitEventsChanged(this, new EventsChangedEventArgs(scanInfo));
			}
		}


		internal event EventHandler<SelectorDirectoryUpdatedEventArgs> selectorDirectoryUpdated;

		internal void RaiseSelectorDirectoryUpdated(object sender, SelectorDirectoryUpdatedEventArgs e)
		{
			if (selectorDirectoryUpdated != null)
			{
				// The caller's sender and arguments are passed through unchanged.
				selectorDirectoryUpdated(sender, e);
			}
		}

		//JalveVel END

		//
		//BEGIN: SaaS implementation
		//

		internal void ExecuteSignUpForTrialCommand(string from = "startupform")
		{
			RedirectBrowser("trialsignup", "startupform");
		}


		//
		//Help menu
		//

		internal void ExecuteGenericTemplateVideoHelpCommand()
		{
			RedirectBrowser("generictemplatevideohelp", null);
		}

		internal void ExecuteGenericTemplatePageHelpCommand()
		{
			RedirectBrowser("generictemplatepagehelp", null);
		}

		internal void ExecuteTemplateSearchCommand()
		{
			// Both tags go to BrowserLauncher, here context tradingtemplates from
			// apptemplatelibrary with no target.
			RedirectBrowser("tradingtemplates", "apptemplatelibrary");
		}


		//
		//Help menu
		//
		internal void ExecuteRenewSubscriptionCommand(string from)
		{
			RedirectBrowser("renewsubscription", from);
		}


		//
		//Help menu and also Edge SP trial mode
		//
		internal void ExecuteRenewEdgeClubSubscriptionCommand(string from)
		{
			RedirectBrowser("renewsubscription", from);
		}



		// Help Menu
		internal void ExecuteConvertTrialCommand()
		{
			RedirectBrowser("converttrial", null);
		}


		// Help Menu
		internal void ExecuteLeaveFeedbackCommand()
		{
			RedirectBrowser("leavefeedback", "idea");
		}

		// Help Menu
		internal void ExecuteViewSupportPageCommand()
		{
			RedirectBrowser("viewsupportpage", "apphelpbutton");
		}


		//Social media redir
		internal void ExecuteFollowFacebookCommand()
		{
			RedirectBrowser("followfacebook", null);
		}

		internal void ExecuteFollowTwitterCommand()
		{
			RedirectBrowser("followtwitter", null);
		}

		internal void ExecuteFollowYouTubeCommand()
		{
			RedirectBrowser("followyoutube", null);
		}

		internal void ExecuteViewNorgateDataMoreInfoCommand()
		{
			RedirectBrowser("norgatedatamoreinfo", null);
		}

		internal void ExecuteViewPELRATRADataMoreInfoCommand()
		{
			RedirectBrowser("hgsidatamoreinfo", null);
		}

		//REDIRECT, no DgLUP query  string
		public void RedirectBrowser(string context, string from, string to)
		{
			OpenNewBrowser(GetRedirUrl(context, from, to));
		}

		//REDIRECT, no DgLUP query  string
		public void RedirectBrowser(string context, string from)
		{
			// The two-argument form reaches BrowserLauncher with a null to value through
			// GetRedirUrl.
			OpenNewBrowser(GetRedirUrl(context, from));
		}

		public void OpenNewBrowser(string url)
		{
			// Any failure to start a handler is swallowed, so a missing browser never surfaces as
			// an error to the caller.
			try
			{
				// UseShellExecute makes Windows open the address with its default handler rather
				// than treat it as an executable path.
				Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
			}
			catch
			{
				//no browser?
			}
		}

		public string GetRedirUrl(string context, string from)
		{
			return GetRedirUrl(context, from, null);
		}

		public string GetRedirUrl(string context, string from, string to)
		{
			// Every redirect address comes from BrowserLauncher; these overloads only fill in a
			// missing to with null.
			return BrowserLauncher.GetRedirUrl(context, from, to);
		}


		//
		//END: SaaS implementation
		//
	}
}

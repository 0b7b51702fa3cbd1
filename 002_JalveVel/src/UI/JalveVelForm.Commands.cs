/*
 * Registers the main ribbon page's commands by tag through addCommand, binding each one to its
 * button. Most handlers pass through to WindowManager, which is given this window and its tab
 * control before any command is registered. Update handlers set a button's checked or enabled
 * state from the intraday flag or the licence. The version details window shows the licence
 * control in a modal popup, telling the control when it opens and when it closes.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge.DataProviders;
using JalveVel.Licensing;
using JalveVel.Properties;

namespace JalveVel.UI
{
    /// <summary>
    /// The menu commands of the main ribbon page: configuration dialogs, folders and web links
    /// (through WindowManager), and the version details of the licence in force. A new data
    /// provider and the initial data download are in JalveVelForm.Dialogs.cs.
    /// </summary>
    partial class JalveVelForm
    {
        partial void registerMenuCommands()
        {
            // WindowManager opens its windows into this form and its tab control, so both must be
            // set before any of its commands can run.
            WindowManager wm = WindowManager.Instance;
            wm.MdiParent = this;
            wm.TabControl = xtraTabControl1;

            // Settings
            addCommand("SystemSettings", ExecuteSystemSettingsCommand, btnSystemSettings);
            addCommand("ConfigureProviders", wm.ExecuteConfigureProvidersCommand, btnConfigureProviders);
            // Intraday data (the ER() cells, the symbol lists' updates) is on as the user left it.
            IntradayDataProviders.Instance.EnableIntraday = Settings.Default.EnableIntraday;
            // The update handler keeps the check box matching the flag that was set from the saved
            // setting just above.
            addCommand("EnableIntraday", ExecuteEnableIntradayCommand, barCheckEnableIntraday, cmd => cmd.Checked = IntradayDataProviders.Instance.EnableIntraday);
            addCommand("ConfigureIntradayProviders", wm.ExecuteConfigureIntradayProvidersCommand, btnConfigureIntradayProviders);
            addCommand("ConfigureCustomDateRanges", wm.ExecuteConfigureCustomDateRangesCommand, btnConfigureCustomDateRanges);
            addCommand("ConfigureCandlePatternSettings", wm.ExecuteConfigureCandlePatternSettings, btnConfigureCandlePatterns);
            addCommand("OpenReportsViewer", ExecuteOpenReportsViewerCommand, btnOpenReportsViewer, UpdateOpenReportsViewerCommand);

            // Folders
            addCommand("OpenTemplateLibraryLocation", cmd => wm.ExecuteOpenTemplateLibraryLocation(), btnOpenTemplateLibrary);
            addCommand("OpenSeriesSelectorsFolder", wm.ExecuteOpenSeriesSelectorsFolderCommand, btnOpenSeriesSelectors);
            addCommand("OpenEventSelectorsFolder", wm.ExecuteOpenEventSelectorsFolderCommand, btnOpenEventSelectors);
            addCommand("OpenSymbolListsFolder", wm.ExecuteOpenSymbolListsFolderCommand, btnOpenSymbolLists);
            addCommand("OpenSnapshotsFolder", wm.ExecuteOpenSnapshotsFolderCommand, btnOpenSnapshots);
            addCommand("OpenLogsFolder", wm.ExecuteOpenLogsFolderCommand, btnOpenLogs);

            // Help and web links
            addCommand("ViewSupportPage", cmd => wm.ExecuteViewSupportPageCommand(), btnViewSupportPage);
            addCommand("TemplateSearch", cmd => wm.ExecuteTemplateSearchCommand(), btnTemplateSearch);
            addCommand("GenericTemplateVideoHelp", cmd => wm.ExecuteGenericTemplateVideoHelpCommand(), btnGenericTemplateVideoHelp);
            addCommand("GenericTemplatePageHelp", cmd => wm.ExecuteGenericTemplatePageHelpCommand(), btnGenericTemplatePageHelp);
            addCommand("LeaveFeedback", cmd => wm.ExecuteLeaveFeedbackCommand(), btnLeaveFeedback);
            addCommand("RenewSubscription", cmd => wm.ExecuteRenewSubscriptionCommand("apphelpmenu"), btnRenewSubscription);
            addCommand("ConvertTrial", cmd => wm.ExecuteConvertTrialCommand(), btnConvertTrial, UpdateConvertTrialCommand);
            addCommand("ViewNorgateDataMoreInfo", cmd => wm.ExecuteViewNorgateDataMoreInfoCommand(), btnViewNorgateDataMoreInfo);
            addCommand("ViewPELRATRADataMoreInfo", cmd => wm.ExecuteViewPELRATRADataMoreInfoCommand(), btnViewPELRATRADataMoreInfo);
            addCommand("FollowFacebook", cmd => wm.ExecuteFollowFacebookCommand(), btnFollowFacebook);
            addCommand("FollowTwitter", cmd => wm.ExecuteFollowTwitterCommand(), btnFollowTwitter);
            addCommand("FollowYouTube", cmd => wm.ExecuteFollowYouTubeCommand(), btnFollowYouTube);
        }

        private void ExecuteSystemSettingsCommand(Command cmd)
        {
            using (SystemSettingsForm dialog = new SystemSettingsForm())
            {
                dialog.ShowDialog(this);
            }
        }

        private void ExecuteEnableIntradayCommand(Command cmd)
        {
            // The setting is changed in memory only; OnFormClosing saves it with the rest of the
            // settings.
            IntradayDataProviders.Instance.EnableIntraday = Settings.Default.EnableIntraday = cmd.Checked;
        }

        /// <summary>
        /// Only the standalone reports viewer is opened from here; otherwise the reports are on
        /// the Reports Viewer tab.
        /// </summary>
        private void ExecuteOpenReportsViewerCommand(Command cmd)
        {
            // Index 1 is the Reports Viewer tab, which the constructor hides when the standalone
            // viewer is in use.
            if (Settings.Default.UseStanaloneReportsViewer)
                ReportsViewerForm.Instance.Show();
            else
                SetSelectedTabPageIndex(1);
        }

        private void UpdateOpenReportsViewerCommand(Command cmd)
        {
            // The command is always enabled, whichever viewer the setting chooses.
            cmd.Enabled = true;
        }

        private void UpdateConvertTrialCommand(Command cmd)
        {
            // With no licence loaded the null check yields false, so the button stays disabled.
            cmd.Enabled = Licenser.License?.IsTrial ?? false;
        }

        /// <summary>
        /// Shows the version details of the licence in force in a small window; the control is
        /// told when it pops up and closes.
        /// </summary>
        partial void showProVersionDetails()
        {
            // The window is sized to the control before the control is docked to fill it, so the
            // control keeps its own size.
            UserControl info = LicenseScreens.GetPopupVersionInfoControl();
            using (XtraForm popup = new XtraForm())
            {
                // The popup's title matches the caption of the version button that opens it.
                popup.Text = barBtnVersion.Caption;
                popup.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                popup.StartPosition = FormStartPosition.CenterParent;
                popup.ClientSize = info.Size;
                info.Dock = DockStyle.Fill;
                // A control that doesn't implement IPopupVersionInfoControl is simply shown,
                // without either call.
                popup.Controls.Add(info);
                (info as IPopupVersionInfoControl)?.PoppingUp();
                // ShowDialog blocks until the popup closes, so ClosingUp runs only after the user
                // has closed it, and before the using block disposes the popup and its controls.
                popup.ShowDialog(this);
                (info as IPopupVersionInfoControl)?.ClosingUp();
            }
        }
    }
}

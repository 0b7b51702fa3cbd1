using JalveVel.Controls;
using JalveVel.Edge.DataProviders;
using JalveVel.Properties;

namespace JalveVel.UI
{
    /// <summary>
    /// The dialogs nothing else opens: a new data provider, and the initial data download,
    /// which is also offered on the first run.
    /// </summary>
    partial class JalveVelForm
    {
        private void registerDialogCommands()
        {
            addCommand("NewDataProvider", ExecuteNewDataProviderCommand, btnNewDataProvider);
            addCommand("InitialDataDownload", cmd => showInitialDataDownload(), btnInitialDataDownload);
        }

        private void ExecuteNewDataProviderCommand(Command cmd)
        {
            PriceDataProvider provider;
            using (NewDataProviderDialog dialog = new NewDataProviderDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK || (provider = dialog.SelectedDefinition as PriceDataProvider) == null)
                    return;
                // The chosen provider joins the user's providers while the providers dialog opens to
                // configure it; only OK or Apply there saves it.
                Providers.Instance.Definitions.Add(provider);
            }
            WindowManager.Instance.ExecuteConfigureProvidersCommand(cmd);
            // Saving put copies in its place; a Cancel with nothing saved leaves the list as it was.
            Providers.Instance.Definitions.Remove(provider);
        }

        private void showInitialDataDownload()
        {
            using (InitialDataDownloadForm dialog = new InitialDataDownloadForm())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// On the first run the initial data download is offered; the dialog records when the
        /// setup is complete.
        /// </summary>
        partial void runFirstRunDataSetup()
        {
            if (!Settings.Default.FirstRunDataSetupComplete)
                showInitialDataDownload();
        }
    }
}

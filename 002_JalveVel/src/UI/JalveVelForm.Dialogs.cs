using System.Linq;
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
            using (NewDataProviderDialog dialog = new NewDataProviderDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK || !(dialog.SelectedDefinition is PriceDataProvider provider))
                    return;
                // The chosen provider joins the user's providers; the providers dialog opens to configure it.
                Providers.Instance.Save(Providers.Instance.Definitions.Append(provider).ToList());
            }
            WindowManager.Instance.ExecuteConfigureProvidersCommand(cmd);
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

/*
 * Drives first-run data setup: the button runs the template and symbol list downloads in turn,
 * then, when licensing allows premium data, the EOD data download and package updates. Every step
 * reports into one shared progress reporter, which updates the bar and the label. Only a run where
 * every step succeeds saves the FirstRunDataSetupComplete setting. Two flags gate FormClosing:
 * closing is refused mid-download, and closing before any setup asks about a reminder.
 */
using DevExpress.XtraEditors;
using JalveVel.Core;
using JalveVel.Edge;

namespace JalveVel.Controls
{
    public partial class InitialDataDownloadForm : XtraForm
    {
        readonly IProgress<TaskProgressData> progress;
        public InitialDataDownloadForm()
        {
            InitializeComponent();
            this.Icon = JalveVel.Properties.Resources.AppIcon;
            int prevX = -1;
            // Progress<T> posts each report to the UI context captured at construction, so
            // controls can be set directly here. prevX starts at -1, so the first report always
            // applies; reports of 5, 5 and 6 update the UI twice, and new text arriving with an
            // unchanged percentage is not shown.
            progress = new Progress<TaskProgressData>(x => {
                if (x.PercentComplete != prevX)
                {
                    prevX = x.PercentComplete;
                    progressBarControl1.EditValue = x.PercentComplete;
                    simpleLabelItem2.Text = x.CurrentText ?? "";
                }
            });

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        bool downloadStarted = false;
        bool downloadComplete = false;

        /// <summary>
        /// The handler is async void because it handles an event. An exception from any step lands
        /// in the catch, which skips the remaining steps and the settings save.
        /// </summary>
        private async void SimpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                downloadStarted = true;
                simpleButton1.Enabled = false;
                //do in a sequence
                await UI.DataUpdateUIManager.Instance.ExecuteDoFullTemplateDownload(progress);
                await UI.DataUpdateUIManager.Instance.ExecuteDoFullSymbolListsDownload(progress);
                if (Licensing.Licenser.AllowFetchPremiumData)
                {
                    await UI.DataUpdateUIManager.Instance.ExecuteDoFullEODDataDownload(progress);
                    await UI.DataUpdateUIManager.DoPkgUpdates(progress, true);
                }
                Properties.Settings.Default.FirstRunDataSetupComplete = true;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "Download Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even after a failure; setup is marked done only when every step succeeded.
                // Must be set before Close, or FormClosing cancels the close.
                downloadComplete = true;
                Close();
            }
        }

        private void InitialDataDownloadForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The close is cancelled whichever button the warning returns.
            if (downloadStarted && !downloadComplete)
            {
                XtraMessageBox.Show("Please wait for the download to complete before closing this dialog", "Download In Progress", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                e.Cancel = true;
            }

            if (!Properties.Settings.Default.FirstRunDataSetupComplete && !downloadComplete)
            {
                var res = XtraMessageBox.Show("Data Not Downloaded, Do you want to be reminded to download initial data at next login?", "Data Not Downloaded", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                if (res == System.Windows.Forms.DialogResult.No)
                {
                    // Answering No saves the same flag a full download sets.
                    Properties.Settings.Default.FirstRunDataSetupComplete = true;
                    Properties.Settings.Default.Save();
                }
            }
        }
    }
}

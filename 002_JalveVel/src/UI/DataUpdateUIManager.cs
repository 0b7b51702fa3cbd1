/*
 * Fetches data from the server and sets the update buttons' images. Each fetch first asks
 * DataUpdateStatusManager.CheckStatus what is new, copies an area file by file on a worker thread,
 * records the server's timestamp for that area, then calls CheckStatus again so that LastStatus is
 * current. The Update* methods read only that cached LastStatus and never query the server, so
 * they show what the latest check found. End-of-day data and the options package pass the premium
 * check before anything is fetched; templates and symbol lists do not.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using JalveVel.Core;
using JalveVel.DataServers;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Licensing;
using Serilog;

namespace JalveVel.UI
{
    /// <summary>
    /// The data update buttons: fetch what the data server has that this computer lacks
    /// (end-of-day data, templates, symbol lists, the options package) and show on each button
    /// whether there is something new.
    /// </summary>
    internal sealed class DataUpdateUIManager
    {
        /// <summary>
        /// Lazy builds the single instance on the first read of Instance; the constructor is
        /// private, so no other instance can exist.
        /// </summary>
        static readonly Lazy<DataUpdateUIManager> instance = new Lazy<DataUpdateUIManager>(() => new DataUpdateUIManager());

        DataUpdateUIManager()
        {
        }

        public static DataUpdateUIManager Instance => instance.Value;

        static DataUpdateStatusManager status => DataUpdateStatusManager.Instance;

        static string packageDir => Path.Combine(PathResolver.LocalAppDataRoot, "OptionsData");

        /// <summary>
        /// progress may be null; ExecuteGetLatestUpdates passes null to every download it runs.
        /// </summary>
        static void report(IProgress<TaskProgressData> progress, int percent, string text)
        {
            progress?.Report(new TaskProgressData { PercentComplete = percent, CurrentText = text });
        }

        // End-of-day data and the options package are premium data: without a data subscription
        // the program's subscription dialog says so and nothing is fetched.
        static bool allowPremiumData()
        {
            if (Licenser.AllowFetchPremiumData)
                return true;
            Licenser.ShowSubscriptionRequiredDialog();
            return false;
        }

        // Copies an area of the server into a folder of this computer and records it as downloaded.
        static Task downloadArea(string area, string targetDir, IProgress<TaskProgressData> progress)
        {
            return Task.Run(() =>
            {
                DataServer server = status.Server;
                // The timestamp is read before the files are listed and copied, but recorded only
                // after every file is written; an exception on any file leaves the area
                // unrecorded, so it still shows as new. A null timestamp records nothing.
                DateTime? stamp = server.GetAreaTimestamp(area);
                var files = server.ListFiles(area);
                for (int i = 0; i < files.Count; i++)
                {
                    // The percentage is taken before each file: with 4 files it reports 0, 25, 50
                    // and 75, and the 100 comes after the loop.
                    report(progress, 100 * i / Math.Max(1, files.Count), "Downloading " + files[i]);
                    string target = Path.Combine(targetDir, files[i]);
                    // File names may carry folder parts, so each target's folder is created first;
                    // an existing file of the same name is overwritten.
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllBytes(target, server.Download(area, files[i]));
                }
                if (stamp != null)
                    status.SetLastDownloaded(area, stamp.Value);
                report(progress, 100, "Download complete");
            });
        }

        public Task ExecuteDoFullTemplateDownload(IProgress<TaskProgressData> progress)
        {
            return downloadArea(DataServer.TemplatesArea, PathResolver.SystemExcelTemplatesDir, progress);
        }

        public async Task ExecuteDoFullSymbolListsDownload(IProgress<TaskProgressData> progress)
        {
            await downloadArea(DataServer.SymbolListsArea, SymbolListManager.Instance.SystemSymbolListsDir, progress);
            // Refreshed only after the download has finished, so the symbol list manager rereads
            // the folder with every new file in place.
            SymbolListManager.Instance.Refresh();
        }

        /// <summary>
        /// End-of-day data is read from the server as it is needed; taking the new data means
        /// forgetting the bars read so far.
        /// </summary>
        public Task ExecuteDoFullEODDataDownload(IProgress<TaskProgressData> progress)
        {
            // There is no premium check here; the callers in this class make it first. No files
            // are copied; clearing the cache makes later reads go back to the server.
            return Task.Run(() =>
            {
                DateTime? stamp = status.Server.GetAreaTimestamp(DataServer.EodArea);
                DataManagerFactory.Instance.ClearCache();
                if (stamp != null)
                    status.SetLastDownloaded(DataServer.EodArea, stamp.Value);
                report(progress, 100, "End of day data updated");
            });
        }

        public async Task ExecuteDoRequiredEODDataDownload(IProgress<TaskProgressData> progress)
        {
            if (!allowPremiumData())
                return;
            // The second CheckStatus brings LastStatus up to date with the timestamp just
            // recorded, so the button image changes.
            if (status.CheckStatus().IsNewEodDataAvailable)
                await ExecuteDoFullEODDataDownload(progress);
            status.CheckStatus();
        }

        public static async Task DoPkgUpdates(IProgress<TaskProgressData> progress, bool force = false)
        {
            if (!allowPremiumData())
                return;
            // force skips the status check; ExecuteGetLatestUpdates passes true because it has
            // already found new package data.
            if (force || status.CheckStatus().IsNewPkgADataAvailable)
                await downloadArea(DataServer.PackageArea, packageDir, progress);
            status.CheckStatus();
        }

        /// <summary>
        /// Fetches everything the server has that is new, and says what was fetched.
        /// </summary>
        public async Task ExecuteGetLatestUpdates()
        {
            try
            {
                if (!status.Server.IsReachable)
                {
                    MessageBox.Show("The data server can't be reached.", "Get Latest Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DataUpdateStatusEventArgs now = status.CheckStatus();
                // The && short-circuits: the subscription dialog appears only when there is new
                // premium data, never when only templates are new.
                bool premium = (now.IsNewEodDataAvailable || now.IsNewPkgADataAvailable) && allowPremiumData();
                if (premium && now.IsNewEodDataAvailable)
                    await ExecuteDoFullEODDataDownload(null);
                if (now.IsNewTemplateDataAvailable)
                    await ExecuteDoFullTemplateDownload(null);
                if (premium && now.IsNewPkgADataAvailable)
                    await DoPkgUpdates(null, true);
                // Symbol lists have no flag of their own in the status, so they are always
                // downloaded.
                await ExecuteDoFullSymbolListsDownload(null);
                status.CheckStatus();
                // Without a data subscription the new premium data stays on the server.
                bool premiumLeft = !premium && (now.IsNewEodDataAvailable || now.IsNewPkgADataAvailable);
                MessageBox.Show(premiumLeft ? "The latest templates and symbol lists have been downloaded." : "The latest data has been downloaded.", "Get Latest Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // A failure in any download ends the sequence, and the steps after it do not run.
                Log.Error(ex, "Get latest updates failed");
                MessageBox.Show(ex.Message, "Get Latest Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // The button shows the first image when there is something new, the second otherwise.
        static void showState(BarItem item, bool isNew, int imageWhenNew, int imageWhenNothingNew, bool large)
        {
            // The combined Get Latest button uses the large image; the single-area buttons use the
            // small one.
            if (large)
                item.ImageOptions.LargeImageIndex = isNew ? imageWhenNew : imageWhenNothingNew;
            else
                item.ImageOptions.ImageIndex = isNew ? imageWhenNew : imageWhenNothingNew;
        }

        public void UpdateGetLatestUpdates(BarItem item, int imageWhenNew, int imageWhenNothingNew)
        {
            DataUpdateStatusEventArgs s = status.LastStatus;
            // Symbol lists are not part of this test, because the status carries no flag for them.
            showState(item, s.IsNewEodDataAvailable || s.IsNewTemplateDataAvailable || s.IsNewPkgADataAvailable, imageWhenNew, imageWhenNothingNew, true);
        }

        public void UpdateDoEODDataUpdate(BarItem item, int imageWhenNew, int imageWhenNothingNew)
        {
            showState(item, status.LastStatus.IsNewEodDataAvailable, imageWhenNew, imageWhenNothingNew, false);
        }

        public void UpdateDoTemplatesDataUpdate(BarItem item, int imageWhenNew, int imageWhenNothingNew)
        {
            showState(item, status.LastStatus.IsNewTemplateDataAvailable, imageWhenNew, imageWhenNothingNew, false);
        }

        public void UpdateDoPkgUpdate(BarItem item, int imageWhenNew, int imageWhenNothingNew)
        {
            showState(item, status.LastStatus.IsNewPkgADataAvailable, imageWhenNew, imageWhenNothingNew, false);
        }
    }
}

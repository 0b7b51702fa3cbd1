/*
 * Drives the real main window in process, under a permanent full licence without a data
 * subscription, with each test's local and documents folders redirected into its own temporary
 * root. Modal dialogs raised by the code under test are met by a WinForms timer whose ticks also
 * run inside modal loops. Each tick hands the newest modal form not yet recorded to the test's
 * answer delegate, which closes or fills it and returns whether it counts. Tests then check the
 * recorded dialogs, files under the root and singletons such as Providers.Instance and
 * DataUpdateStatusManager, which Dispose puts back. Work that ends after a dialog or on another
 * thread is awaited by bounded loops of Application.DoEvents and 50 ms sleeps.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Licensing;
using JalveVel.UI;
using Xunit;

namespace JalveVel.Tests
{
    // The main window's start, its data commands and its pages' layouts, behind a full licence
    // without a data subscription (state folder set up as in MainWindowTests.cs).
    public class MainWindowCommandTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, so no two tests share settings, lists or layouts;
        /// Dispose deletes it with everything below it.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelCmd-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Dialogs in the order the answer accepted them; tests count them and read them by index.
        /// </summary>
        readonly List<Form> shown = new List<Form>();
        /// <summary>
        /// By default a dialog is neither closed nor recorded, so a test that expects one sets its
        /// own answer before opening the window.
        /// </summary>
        Func<Form, bool> answer = f => false;
        /// <summary>
        /// Polls every 50 ms; as a WinForms timer its ticks run on the UI thread, so answers may
        /// touch the dialog's controls directly.
        /// </summary>
        readonly System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 };

        public MainWindowCommandTests()
        {
            // Redirects the local application-data and documents roots, under which settings,
            // symbol lists, price files and dock layouts are then written.
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            Licenser.License = new LicensePermanentFull();
            LicenseScreens.RegisterWithLicenser();
            // Reload drops setting values left in memory by an earlier test before the first-run
            // data setup is marked complete.
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            // Reads the provider definitions again under the redirected roots.
            Providers.Instance.Load();
            // A timer's ticks come in modal loops too, also in one started from Application.DoEvents.
            answering.Tick += answerDialog;
            // Started last, once the handler is attached and the state above is in place.
            answering.Start();
        }

        public void Dispose()
        {
            // The timer goes first, so no tick answers a dialog while the window closes and the
            // statics are reset.
            answering.Dispose();
            // Null when the test never opened the main window.
            JalveVelForm.Instance?.Close();
            DataUpdateStatusManager.baseAddress = null;
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            // Loaded after the roots are put back, so a later test does not see the definitions
            // this test saved.
            Providers.Instance.Load();
            // Directory.Delete throws on a missing folder, hence the check.
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        // Each new modal dialog is recorded once and answered by the test's answer.
        void answerDialog(object sender, EventArgs e)
        {
            // LastOrDefault takes the newest modal form not yet recorded. A form the answer
            // rejected stays unrecorded and is offered again on the next tick, so an answer can
            // run several times for one dialog unless it closes it.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !shown.Contains(f));
            // Only forms the answer accepts are recorded, so count assertions count just the kinds
            // a test cares about.
            if (dialog != null && answer(dialog))
                shown.Add(dialog);
        }

        /// <summary>
        /// Single throws when no ribbon item, or more than one, has the caption, so a renamed
        /// button fails the test here.
        /// </summary>
        static BarButtonItem pageButton(string caption)
            => ExcelTemplatesUserControl.Instance.Ribbon.Items.OfType<BarButtonItem>().Single(i => i.Caption == caption);

        [Fact]
        public void TheDataUpdateButtonsNeedADataSubscription()
        {
            // The data server is a local folder holding end-of-day data and a package, so a
            // download, if it ran, would find something to fetch.
            string server = Path.Combine(root, "DataServer");
            Directory.CreateDirectory(Path.Combine(server, "eod"));
            Directory.CreateDirectory(Path.Combine(server, "pkga"));
            File.WriteAllText(Path.Combine(server, "eod", "AAPL.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,1,2,1,2,100\n");
            File.WriteAllText(Path.Combine(server, "pkga", "options.txt"), "package");
            DataUpdateStatusManager.baseAddress = server;
            // Every dialog is closed, which ends its modal loop and lets PerformClick return, but
            // only the subscription notice is recorded.
            answer = f => { f.Close(); return f is PremiumDataSubscriptionRequiredForm; };
            MainWindowTests.openMainWindow().Show();
            Application.DoEvents();

            // PerformClick runs the handler synchronously; the timer answers its dialog from
            // inside the modal loop.
            pageButton("EOD Data").PerformClick();
            pageButton("Options Data").PerformClick();

            // One subscription notice per button.
            Assert.Equal(2, shown.Count);
            // Neither download ran: eod has no last-download date and the options folder was never
            // created.
            Assert.Null(DataUpdateStatusManager.Instance.GetLastDownloaded("eod"));
            Assert.False(Directory.Exists(Path.Combine(root, "LocalAppData", "OptionsData")));
        }

        [Fact]
        public void GetLatestDataWithoutADataSubscriptionSaysOnlyWhatItFetched()
        {
            string server = Path.Combine(root, "DataServer");
            Directory.CreateDirectory(Path.Combine(server, "eod"));
            File.WriteAllText(Path.Combine(server, "eod", "AAPL.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,1,2,1,2,100\n");
            DataUpdateStatusManager.baseAddress = server;
            // Every dialog is closed and recorded.
            answer = f => { f.Close(); return true; };
            MainWindowTests.openMainWindow().Show();
            Application.DoEvents();

            pageButton("Get Latest Data").PerformClick();
            // The second dialog comes after the fetch, so the loop pumps messages until two
            // dialogs are in, for at most 100 × 50 ms = 5 s.
            for (int i = 0; i < 100 && shown.Count < 2; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }

            // The notice comes first; the message box after it reports only templates and symbol
            // lists, not price data.
            Assert.IsType<PremiumDataSubscriptionRequiredForm>(shown[0]);
            // Mono's message box keeps its text in this field.
            Assert.Equal("The latest templates and symbol lists have been downloaded.", shown[1].GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(shown[1]));
        }

        [Fact]
        public void TheSplashShowsWhileTheMainWindowIsBuilt()
        {
            // openMainWindow returns the window unshown, with the splash already visible.
            var form = MainWindowTests.openMainWindow();
            Form splash = Application.OpenForms.Cast<Form>().Single(f => f is SplashScreenPRO && f.Visible);
            // Drawn on the screen (not a black box) although the window's thread pumped nothing since.
            using (var screen = new System.Drawing.Bitmap(1, 1))
            {
                using (var g = System.Drawing.Graphics.FromImage(screen))
                    g.CopyFromScreen(splash.Left + splash.Width / 2, splash.Top + splash.Height / 2, 0, 0, new System.Drawing.Size(1, 1));
                // A black pixel would mean the splash was never painted.
                Assert.NotEqual(System.Drawing.Color.Black.ToArgb(), screen.GetPixel(0, 0).ToArgb());
            }

            form.Show();
            // Showing the window and pumping once closes the splash.
            Application.DoEvents();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is SplashScreenPRO);
        }

        [Fact]
        public void ThePagesInitializeWhenShownAndTheirLayoutsAreKept()
        {
            var form = MainWindowTests.openMainWindow();
            form.Show();
            // The pump lets the pages initialize on show, after which the viewer holds its
            // Information document.
            Application.DoEvents();
            // The viewer is a singleton, which may hold reports other tests opened.
            Assert.Contains(ReportsViewerUserControl.Instance.TabbedView.Documents.Cast<DevExpress.XtraBars.Docking2010.Views.BaseDocument>(), d => d.Caption == "Information");

            // The reset writes the trade simulation layout file with the version reset, which
            // shows the layout reached disk.
            form.ResetDockLayouts();
            Assert.Contains("Version=\"reset\"", File.ReadAllText(PathResolver.AppTradeSimulationDockLayoutXmlFilename));
        }

        [Fact]
        public void TheStartAppliesTheSavedCompactUI()
        {
            Properties.SystemSettings.Default.UseCompactUI = true;
            // Saved before the app context is built, because the start reads the saved value.
            Properties.SystemSettings.Default.Save();
            try
            {
                // Constructing the context builds the main form; disposing it closes the window
                // before the settings are reset.
                using (new Business.JalveVelAppContext().MainForm)
                    Assert.Equal(DevExpress.Utils.DefaultBoolean.True, DevExpress.XtraEditors.WindowsFormsSettings.CompactUIMode);
            }
            finally
            {
                // In finally, so a failed assertion still leaves later tests starting without the
                // compact UI.
                Properties.SystemSettings.Default.Reset();
            }
        }

        // The page as the main window holds it, on a window that closes as at Log Out: its
        // commands are no longer updated on idle.
        [Fact]
        public void AClosedWindowsEntriesAndExitsPageIsNotUpdatedOnIdle()
        {
            MainWindowTests.openMainWindow().Show();
            var window = new Form();
            // The page on its own window, docked to fill it as in the main window.
            window.Controls.Add(new EntriesAndExitsUserControl { Dock = DockStyle.Fill });
            window.Show();
            Application.DoEvents();

            window.Close();
            // The test passes when raising Idle after the close throws nothing; it has no
            // assertion.
            Application.RaiseIdle(EventArgs.Empty);
        }

        [Fact]
        public void CachingAListWithoutSomeSymbolsShowsTheMissingItemsReportWhoseNewSnapshotChoiceCachesItAgain()
        {
            // The Price Data folder under the redirected documents root.
            string prices = Path.Combine(root, "Documents", "Price Data");
            Directory.CreateDirectory(prices);
            File.WriteAllLines(Path.Combine(prices, "AAPL.csv"), new[] { "Date,Open,High,Low,Close,Volume", "2024-01-02,1,2,1,2,100" });
            // Tech lists AAPL, which has a price file, and NONE, which has not.
            SymbolListManager.MakeNewJalveVelUserSymbolList("Tech", new List<SymbolInfo> { new SymbolInfo("AAPL", "Apple"), new SymbolInfo("NONE", null) }).Save();
            System.Data.DataTable missing = null;
            // The report's choice of a new snapshot, once NONE's prices are there, reads the list again.
            answer = f =>
            {
                // The grid's table is taken first, while it lists the missing symbols; only then
                // does NONE get its file, the create option get ticked and simpleButton2 get
                // clicked.
                missing = (System.Data.DataTable)((DevExpress.XtraGrid.GridControl)f.Controls.Find("gridControl1", true)[0]).DataSource;
                File.WriteAllLines(Path.Combine(prices, "NONE.csv"), new[] { "Date,Open,High,Low,Close,Volume", "2024-01-02,3,4,3,4,100" });
                ((MissingItemsForm)f).checkEditCreate.Checked = true;
                ((IButtonControl)f.Controls.Find("simpleButton2", true)[0]).PerformClick();
                // Recorded, so the single-dialog assertion below proves the report was not shown
                // again on the second caching.
                return true;
            };
            MainWindowTests.openMainWindow().Show();
            // The panel is found by control name inside the main window's Excel templates page.
            var panel = (ActiveSymbols)ExcelTemplatesUserControl.Instance.Controls.Find("activeSymbols1", true)[0];
            SymbolListPanel.Select(panel, "my lists/tech");

            // Caching goes on after the call returns, so the loop below waits for the snapshot.
            panel.ExecuteUpdateData(null);
            string snapshot = panel.SelectedSymbolList.CacheFilename;
            // Pumps for at most 300 × 50 ms = 15 s until the snapshot file holds NONE's bar.
            for (int i = 0; i < 300 && !(File.Exists(snapshot) && File.ReadAllText(snapshot).Contains("NONE,2024")); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }

            Assert.Single(shown);
            // The report listed exactly NONE, the symbol without a price file.
            Assert.Equal(new[] { "NONE" }, missing.Rows.Cast<System.Data.DataRow>().Select(r => r["Symbol"]));
            Assert.Contains("NONE,2024-01-02", File.ReadAllText(snapshot));
        }

        [Fact]
        public void AListOnTheDataServerGetsItsBarsOnlyWithADataSubscription()
        {
            string server = Path.Combine(root, "DataServer");
            Directory.CreateDirectory(Path.Combine(server, "eod"));
            File.WriteAllText(Path.Combine(server, "eod", "CCC.csv"), "Date,Open,High,Low,Close,Volume\n2024-01-02,1,2,1,2,100\n");
            DataUpdateStatusManager.baseAddress = server;
            // The list takes its bars from the EREOD provider, whose data sits under the server's
            // eod folder.
            SymbolList list = SymbolListManager.MakeNewJalveVelUserSymbolList("Server", new List<SymbolInfo> { new SymbolInfo("CCC", null) });
            list.Metadata.PriceDataProviderGlobalName = EREODPriceDataProvider.EREODGlobalName;
            list.Save();
            answer = f => { f.Close(); return true; };
            MainWindowTests.openMainWindow().Show();
            var panel = (ActiveSymbols)ExcelTemplatesUserControl.Instance.Controls.Find("activeSymbols1", true)[0];
            SymbolListPanel.Select(panel, "my lists/server");

            // Under the full licence without a data subscription the snapshot gets no bars.
            panel.ExecuteUpdateData(null);
            // Waits up to 5 s for the first dialog.
            for (int i = 0; i < 100 && shown.Count == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // Without a subscription the update ends in the missing-items report for CCC.
            Assert.IsType<MissingItemsForm>(shown.Single());

            // A subscription valid until tomorrow; the same update now fetches CCC's bar.
            Licenser.License = new LicenseSubscription("Tester", DateTime.Now.AddDays(1), false, null);
            panel.ExecuteUpdateData(null);
            // Up to 5 s until the snapshot holds CCC's bar.
            for (int i = 0; i < 100 && !File.ReadAllText(list.CacheFilename).Contains("CCC,2024"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Assert.Contains("CCC,2024-01-02", File.ReadAllText(list.CacheFilename));
            // Still one dialog: the second update reported nothing missing.
            Assert.Single(shown);
        }

        [Theory]
        [InlineData("btnOK")]
        [InlineData("btnCancel")]
        public void ANewMetaStockProviderIsAddedAndItsFolderSavedOnOKOnly(string button)
        {
            string folder = Path.Combine(root, "MetaStock");
            // Runs once for each of two dialogs in turn: the new-provider dialog, where MetaStock
            // Folder is chosen, named and accepted with btnOk, then the definitions dialog, where
            // the folder is typed and the theory's button clicked.
            answer = f =>
            {
                if (f is NewDataProviderDialog)
                {
                    var list = (ListView)f.Controls.Find("listView1", true)[0];
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "MetaStock Folder").Selected = true;
                    f.Controls.Find("txtName", true)[0].Text = "My MetaStock";
                }
                else
                {
                    var grid = (DefinitionsGrid)f.Controls.Find("definitionsGrid", true)[0];
                    // The grid's last row is the provider just added.
                    grid.bindingSource1.Position = grid.bindingSource1.Count - 1;
                    f.Controls.Find("textEditRootDirectory", true)[0].Text = folder;
                }
                ((IButtonControl)f.Controls.Find(f is NewDataProviderDialog ? "btnOk" : button, true)[0]).PerformClick();
                return true;
            };
            MainWindowTests.openMainWindow().Show();
            Application.DoEvents();
            // Count before the command, to compare with after.
            int before = Providers.Instance.Definitions.Count;

            ((BarBaseButtonItem)CommandManager.Instance.Commands["NewDataProvider"].CommandInstances[0]).PerformClick();

            // Both dialogs were answered.
            Assert.Equal(2, shown.Count);
            // OK adds one definition; Cancel leaves the count where it was.
            int expected = button == "btnOK" ? before + 1 : before;
            Assert.Equal(expected, Providers.Instance.Definitions.Count);
            // Loading again reads from disk, so the same count proves the change was saved and not
            // only held in memory.
            Providers.Instance.Load();
            Assert.Equal(expected, Providers.Instance.Definitions.Count);
            // Only after OK is the last definition a MetaStock provider with the typed folder.
            Assert.Equal(button == "btnOK", Providers.Instance.Definitions.Last() is MetaStockPriceDataProvider m && m.RootFolder == folder);
        }
    }
}

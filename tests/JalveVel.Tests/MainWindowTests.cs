using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.UI;
using Xunit;

namespace JalveVel.Tests
{
    // The main window, opened as the start does once a full licence is in force.
    public class MainWindowTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelMain-" + Guid.NewGuid().ToString("N"));

        public MainWindowTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            Licenser.License = new LicensePermanentFull();
            // The settings of this state folder, not those another test left in memory.
            Properties.Settings.Default.Reload();
            // Past the first run, so showing the window offers no initial data download.
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
        }

        public void Dispose()
        {
            JalveVelForm.Instance?.Close();
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        // The pages are singletons, as in the program, where one main window opens: a closing test
        // window gives them up, so the next test's window can show them again.
        internal static JalveVelForm openMainWindow()
        {
            var form = new JalveVelForm();
            form.FormClosing += (s, e) =>
            {
                foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages)
                    tab.Controls.Clear();
            };
            return form;
        }

        [Fact]
        public void MainWindowShowsThePagesSwitchesTabsAndRunsMenuCommands()
        {
            var form = openMainWindow();
            form.Show();
            Application.DoEvents();

            Assert.Same(form, JalveVelForm.Instance);
            var tabs = form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single();
            Assert.Equal(new[] { "Excel Templates", "Reports Viewer", "Entries & Exits", "Trade Simulation" },
                tabs.TabPages.Cast<TabPage>().Select(p => p.Text));

            form.SetSelectedTabPageIndex(1);
            Assert.Equal("Reports Viewer", form.SelectedTabPage.Text);
            form.SetSelectedTabPageIndex(3);
            Assert.Equal("Trade Simulation", form.SelectedTabPage.Text);

            // The Exit button of the main ribbon runs its command, which closes the window.
            ((BarBaseButtonItem)CommandManager.Instance.Commands["Exit"].CommandInstances[0]).PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void TheInitialDataDownloadIsOfferedOnTheFirstRunAndByItsMenuCommand()
        {
            Properties.Settings.Default.FirstRunDataSetupComplete = false;
            var shown = new HashSet<Form>();
            EventHandler close = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<InitialDataDownloadForm>().FirstOrDefault();
                // Marked done first, as the dialog's download does, so closing asks nothing.
                if (dialog != null && shown.Add(dialog)) { Properties.Settings.Default.FirstRunDataSetupComplete = true; dialog.Close(); }
            };
            Application.Idle += close;
            try
            {
                var form = openMainWindow();
                form.Show();
                Application.DoEvents();
                Assert.Single(shown);

                ((BarBaseButtonItem)CommandManager.Instance.Commands["InitialDataDownload"].CommandInstances[0]).PerformClick();
                Assert.Equal(2, shown.Count);
                Assert.All(shown, d => Assert.True(d.IsDisposed));
            }
            finally
            {
                Application.Idle -= close;
            }
        }

        [Fact]
        public void TheSystemSettingsCommandOpensTheSettingsDialog()
        {
            SystemSettingsForm shown = null;
            EventHandler close = (s, e) =>
            {
                shown ??= Application.OpenForms.OfType<SystemSettingsForm>().FirstOrDefault();
                shown?.Close();
            };
            Application.Idle += close;
            try
            {
                var form = openMainWindow();
                form.Show();
                Application.DoEvents();

                ((BarBaseButtonItem)CommandManager.Instance.Commands["SystemSettings"].CommandInstances[0]).PerformClick();
                Assert.NotNull(shown);
                Assert.True(shown.IsDisposed);
            }
            finally
            {
                Application.Idle -= close;
            }
        }

        [Fact]
        public void SavedDateRangesReadBackInThePickers()
        {
            var table = new DateRangeService().PredefinedDates.Clone();
            table.Rows.Add("Crash", "2008", new DateTime(2008, 9, 1), new DateTime(2009, 3, 9));
            table.Rows.Add("Covid", null, new DateTime(2020, 2, 19), new DateTime(2020, 3, 23));
            Properties.PredefinedDatesSettings.Default.PredefinedDates = Dialogs.PredefinedDateEdit.ToSettingText(table);

            var service = new DateRangeService();
            Assert.Equal((new DateTime(2020, 2, 19), new DateTime(2020, 3, 23), 1), service.GetDateRangeByTitle("Covid"));
            Assert.Equal((new DateTime(2008, 9, 1), new DateTime(2009, 3, 9)), service.GetDateRangeById(0));
        }

        [Fact]
        public void CommandStatePassesToItsButtonsAndAClickRunsIt()
        {
            int runs = 0;
            var button = new BarButtonItem();
            var cmd = new Command("Run", c => runs++, c => c.Enabled = false);
            CommandManager.CreateForLocalUse().Commands.Add(cmd);
            cmd.CommandInstances.Add(button);
            button.Enabled = true;

            button.PerformClick();
            Application.RaiseIdle(System.EventArgs.Empty);

            Assert.Equal(1, runs);
            Assert.False(button.Enabled);
        }

        // Mono raises Application.Idle again after every message, so an idle pass of the command updates
        // that queues a repaint runs again at once, keeping a core busy while the window sits idle.
        [Fact]
        public void TheIdleMainWindowsCommandUpdatesQueueNoRepaint()
        {
            var form = openMainWindow();
            form.Show();
            var paints = new PaintCount();
            Application.AddMessageFilter(paints);
            try
            {
                for (int i = 0; i < 20; i++)
                {
                    // The first passes settle the window; the last ten find nothing changed.
                    if (i == 10) paints.Count = 0;
                    Application.RaiseIdle(EventArgs.Empty);
                    Application.DoEvents();
                }
            }
            finally
            {
                Application.RemoveMessageFilter(paints);
                form.Close();
            }
            Assert.Equal(0, paints.Count);
        }

        sealed class PaintCount : IMessageFilter
        {
            public int Count;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == 0xF) Count++; // WM_PAINT
                return false;
            }
        }
    }
}

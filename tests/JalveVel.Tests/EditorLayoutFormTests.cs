/*
 * Exercises the program's forms, editors and dock layouts through xUnit facts, each one run
 * against its own temporary folder and a permanent full licence that the constructor sets and
 * Dispose undoes. The helpers walk the control tree (descendants, barEditors, find), open the main
 * window so that its pages survive its closing, and work modal dialogs from Application.Idle while
 * a command's button click is blocked inside the dialog's loop. Several facts reach private fields
 * or protected mouse methods by reflection so they can act as the user would. Pages and chart data
 * managers are shared through the run, so several facts put widths, visibility, replay or settings
 * back before they end.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.UI;
using Xunit;

namespace JalveVel.Tests
{
    // The program's forms whose editors, layout and docking the DevExpress stand-in draws.
    public class EditorLayoutFormTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each fact, and the "N" format gives 32 hex
        /// digits with no hyphens, so each fact gets a folder of its own.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelEditors-" + Guid.NewGuid().ToString("N"));

        public EditorLayoutFormTests()
        {
            // The roots are handed over before the settings reload, and Reload throws away any
            // values an earlier fact left in memory by reading the stored ones again.
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            // The licence stays in place for the whole fact; one fact replaces it with a
            // subscription, and Dispose sets it to null again.
            Licenser.License = new LicensePermanentFull();
            Properties.Settings.Default.Reload();
            Properties.SystemSettings.Default.Reload();
            Properties.PredefinedDatesSettings.Default.Reload();
            Properties.SeriesChartSettings.Default.Reload();
        }

        public void Dispose()
        {
            // Instance is null when the fact never opened the main window. Closing it here runs
            // the FormClosing handler from openMainWindow, so its pages are not disposed along
            // with it.
            JalveVelForm.Instance?.Close();
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            // The check is needed because a fact that wrote nothing may have left no folder;
            // Delete with true removes every file and subfolder.
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        /// <summary>
        /// The order is depth first: each child comes before its own children. ToolStrip items are
        /// not controls, so they are never returned; barEditors reaches them through Items instead.
        /// </summary>
        static IEnumerable<Control> descendants(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(descendants(x)));

        // The editors of a control's bars.
        static IEnumerable<T> barEditors<T>(Control c) => descendants(c).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripControlHost>()).Select(h => h.Control).OfType<T>();

        /// <summary>
        /// Controls.Find with true searches every nested level. Single throws when the name matches
        /// no control or more than one, and the cast throws when the type is wrong, so a renamed or
        /// doubled control fails the fact at once.
        /// </summary>
        static T find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        // The main window, whose pages are singletons given up when it closes (as in MainWindowTests).
        static JalveVelForm openMainWindow()
        {
            // This is set before the window is built, so the window finds first-run setup already
            // marked as done.
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var form = new JalveVelForm();
            // Disposing a form disposes the controls it holds. Emptying every tab page first keeps
            // the singleton pages alive, so the next window can take them again.
            form.FormClosing += (s, e) =>
            {
                foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages)
                    tab.Controls.Clear();
            };
            // DoEvents lets the Load and layout messages run before the window is handed back.
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Runs the command; while its dialog is open, acts on it once and notes the text of each message box.
        static List<string> runCommandWithDialog<T>(string command, Action<T> act) where T : Form
        {
            // These locals are written inside the Idle handler while PerformClick is still
            // blocked, and they are read after it returns.
            var messages = new List<string>();
            bool acted = false;
            // Application.Idle fires inside the modal loop of ShowDialog, so this handler runs
            // while the command's dialog is open.
            EventHandler idle = (s, e) =>
            {
                // The last modal form in OpenForms is the innermost one; a message box raised from
                // the settings form comes after that form.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                // act runs only once. Any other modal form is recorded by its caption and then
                // closed, so the click can return.
                if (dialog is T form && !acted) { acted = true; act(form); form.Close(); }
                else if (dialog != null && !(dialog is T)) { messages.Add(dialog.Text); dialog.Close(); }
            };
            Application.Idle += idle;
            try
            {
                ((BarBaseButtonItem)CommandManager.Instance.Commands[command].CommandInstances[0]).PerformClick();
            }
            finally
            {
                // The handler is removed even when the click throws, so it cannot act on the modal
                // loops of later facts.
                Application.Idle -= idle;
            }
            // If the dialog never opened, the fact fails here instead of passing with an empty
            // list.
            Assert.True(acted);
            return messages;
        }

        [Fact]
        public void SystemSettingsShowsTheLayoutPopupOnlyWhenOpenedAndSavesTheChosenDpiMode()
        {
            // The command is found through CommandManager, so the main window has to be open
            // before runCommandWithDialog runs.
            openMainWindow();
            // These flags are filled in inside the dialog and checked only once the command has
            // returned and the dialog is closed.
            bool hidden = false, opened = false, closed = false;
            var messages = runCommandWithDialog<SystemSettingsForm>("SystemSettings", form =>
            {
                var container = find<PopupContainerControl>(form, "popupDefaultLayoutContainer");
                var popup = find<PopupContainerEdit>(form, "popupDefaultLayout");
                // At the start the popup container must be hidden, and the DPI radio group must
                // not overlap the tab-location combo.
                hidden = !container.Visible && !find<RadioGroup>(form, "radioGroup1").Bounds.IntersectsWith(find<Control>(form, "comboBoxTabLocation").Bounds);
                // Clicking the edit's first button opens the popup; ClosePopup then hides the
                // container again.
                popup.PerformButtonClick(popup.Properties.Buttons[0]);
                opened = container.Visible;
                popup.ClosePopup();
                closed = !container.Visible;
                // Choosing a DPI mode saves it and tells that it applies after a restart.
                find<RadioGroup>(form, "radioGroup1").Controls.OfType<RadioButton>().Single(b => b.Text == "Per Monitor DPI").PerformClick();
            });
            Assert.True(hidden && opened && closed);
            // The only modal form other than the settings form is the restart notice, recorded by
            // its caption.
            Assert.Equal(new[] { "Program restart required" }, messages);
            // The "Per Monitor DPI" choice is stored under this name.
            Assert.Equal("PerMonitorV2", Properties.SystemSettings.Default.DPIMode);
        }

        /// <summary>
        /// DataTable.Clone copies the columns but none of the rows, so the settings end up holding
        /// exactly the ranges passed in, in that order. Each row is added as title, null, from, to.
        /// </summary>
        static void saveDateRanges(params (string Title, DateTime From, DateTime To)[] ranges)
        {
            var table = new DateRangeService().PredefinedDates.Clone();
            foreach (var r in ranges)
                table.Rows.Add(r.Title, null, r.From, r.To);
            Properties.PredefinedDatesSettings.Default.PredefinedDates = Dialogs.PredefinedDateEdit.ToSettingText(table);
        }

        [Fact]
        public void TheWarehouseDateRangePickerOffersTheSavedRangesAndSetsThePickedOnesDates()
        {
            // One range is saved before the form exists, so the later save can show whether an
            // open form picks up new ranges.
            saveDateRanges(("Crash", new DateTime(2008, 9, 1), new DateTime(2009, 3, 9)));
            var form = new WarehouseSettingsForm();
            form.Show();
            Application.DoEvents();
            var picker = form.dateRangePicker1;
            var lookUp = find<GridLookUpEdit>(picker, "gridLookUpCustomDate");

            // Ranges saved while the form is open show the next time the drop-down opens.
            saveDateRanges(("Crash", new DateTime(2008, 9, 1), new DateTime(2009, 3, 9)), ("Covid", new DateTime(2020, 2, 19), new DateTime(2020, 3, 23)));
            lookUp.PerformButtonClick(lookUp.Properties.Buttons[0]);
            var view = lookUp.Properties.View;
            // The warehouse picker lists only the saved ranges, in the order they were saved.
            Assert.Equal(new[] { "Crash", "Covid" }, Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellValue(i, "Title")));
            lookUp.ClosePopup();

            // Typing a title into the mask box picks that range by name and copies its dates into
            // From and To.
            lookUp.MaskBox.Text = "Covid";
            Assert.Equal((new DateTime(2020, 2, 19), new DateTime(2020, 3, 23)), (picker.From, picker.To));
            form.Close();
        }

        [Fact]
        public void TheEntriesAndExitsDateRangeLookUpOffersTheSavedRangesAndPicksOneByName()
        {
            var form = openMainWindow();
            // Page 2 is the Entries and Exits page, whose dock layout file the closing fact
            // checks.
            form.SetSelectedTabPageIndex(2);
            Application.DoEvents();
            // The page's ribbon shows merged in the main window's.
            var lookUp = barEditors<GridLookUpEdit>(form).First(l => l.Properties.DisplayMember == "Title");

            saveDateRanges(("Covid", new DateTime(2020, 2, 19), new DateTime(2020, 3, 23)));
            lookUp.PerformButtonClick(lookUp.Properties.Buttons[0]);
            var view = lookUp.Properties.View;
            var titles = Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellValue(i, "Title")).ToList();
            // The list holds the user's saved range alongside the built-in ones, such as "Last 1
            // year".
            Assert.Contains("Covid", titles);
            Assert.Contains("Last 1 year", titles);
            lookUp.ClosePopup();

            lookUp.MaskBox.Text = "Covid";
            // Picking a range by name saves its title as the last one used.
            Assert.Equal("Covid", Properties.Settings.Default.LastUsedCustomDateTitle);
        }

        [Fact]
        public void TheMultiChartReplayBoxTurnsReplayOnAtTheChartsLastBar()
        {
            // AAPL bars in the data server's folder, the charts' symbol, read with a data subscription.
            Licenser.License = new LicenseSubscription("Tester", DateTime.Now.AddDays(1), false, null);
            // The previous address is kept so the finally block can restore it for the facts that
            // follow.
            string dataServer = DataUpdateStatusManager.baseAddress;
            DataUpdateStatusManager.baseAddress = Path.Combine(root, "DataServer");
            Directory.CreateDirectory(Path.Combine(root, "DataServer", "eod"));
            // This writes 30 daily bars, weekends included, starting on 2023-01-02, so the last
            // one falls on 2023-01-02 plus 29 days, which is 2023-01-31.
            File.WriteAllLines(Path.Combine(root, "DataServer", "eod", "AAPL.csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(Enumerable.Range(0, 30)
                .Select(i => $"{new DateTime(2023, 1, 2).AddDays(i):yyyy-MM-dd},99,102,98,100,1000")));
            // A new MultipleChartControl loads this symbol. Reload in the finally block discards
            // the change, because it was never saved.
            Properties.SeriesChartSettings.Default.DefaultChartSymbol = "AAPL";
            try
            {
                using (var window = new Form())
                {
                    var charts = new MultipleChartControl { Dock = DockStyle.Fill };
                    window.Controls.Add(charts);
                    window.Show();
                    Application.DoEvents();
                    // The replay date stays disabled until the replay box is checked.
                    Assert.False(charts.BarEditItemReplayDate.Enabled);
                    barEditors<CheckEdit>(charts).Single().Checked = true;
                    Assert.True(charts.BarEditItemReplayDate.Enabled);
                    // Replay starts at the last bar's date, traced above to 2023-01-31.
                    Assert.Equal(new DateTime(2023, 1, 31), charts.BarEditItemReplayDate.EditValue);
                    // Replay is set on the charts' data managers, which picks share with the other charts of the run: it goes off.
                    barEditors<CheckEdit>(charts).Single().Checked = false;
                }
            }
            finally
            {
                // Restored even if an assert fails, so later facts read the data server they set
                // up themselves.
                DataUpdateStatusManager.baseAddress = dataServer;
                Properties.SeriesChartSettings.Default.Reload();
            }
        }

        // A chart in a window; its Display Options button opens the menu of its bar editors, of which the user works the
        // inner control of the one whose tip tells the given words.
        internal static T displayOption<T>(BarSeriesChart chart, string tip) where T : Control
        {
            // The window is left open here; each caller closes it through chart.FindForm().
            var window = new Form { Size = new Size(900, 600) };
            chart.Dock = DockStyle.Fill;
            window.Controls.Add(chart);
            window.Show();
            Application.DoEvents();
            // The button fills a private popup menu, which is reached by reflection, first through
            // the chart's popupMenuDisplayOptions field and then through the menu's _strip field.
            descendants(chart).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(b => b.Text == "Display Options").PerformClick();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var menu = typeof(BarSeriesChart).GetField("popupMenuDisplayOptions", flags).GetValue(chart);
            var strip = (ContextMenuStrip)menu.GetType().GetField("_strip", flags).GetValue(menu);
            // The host is matched by part of its tooltip. First is used because the host's control
            // may hold more than one control of type T.
            return descendants(strip.Items.OfType<ToolStripControlHost>().Single(h => h.ToolTipText.Contains(tip)).Control).OfType<T>().First();
        }

        [Fact]
        public void TheChartsBarTypeComboChangesItsBarType()
        {
            var chart = new BarSeriesChart();
            // The combo entry "Line" corresponds to StockRenderType.LINE.
            displayOption<ComboBox>(chart, "bar display type").SelectedItem = "Line";
            Assert.Equal(StockRenderType.LINE, chart.BarChartControl.StockRenderType);
            chart.FindForm().Close();
        }

        [Fact]
        public void TheChartsExpandDaysSpinExpandsItsFutureBars()
        {
            var chart = new BarSeriesChart();
            // A single step up leaves the history data manager with 10 future bars.
            displayOption<NumericUpDown>(chart, "beyond the current last bar").UpButton();
            Assert.Equal(10, chart.BarChartControl.HistoryDataManager.FutureBars);
            chart.FindForm().Close();
        }

        [Fact]
        public void TheChartsDefaultIndicatorWidthSpinSavesTheWidth()
        {
            var chart = new BarSeriesChart();
            // The width is read before the click, and Reload afterwards shows that the new width
            // was stored, not just held in memory.
            int width = Properties.SeriesChartSettings.Default.DefaultLineWidth;
            displayOption<NumericUpDown>(chart, "default width").UpButton();
            Properties.SeriesChartSettings.Default.Reload();
            Assert.Equal(width + 1, Properties.SeriesChartSettings.Default.DefaultLineWidth);
            chart.FindForm().Close();
        }

        [Fact]
        public void ClosingTheMainWindowSavesTheShownPagesDockLayout()
        {
            var form = openMainWindow();
            form.SetSelectedTabPageIndex(2);
            Application.DoEvents();
            form.Close();
            // Closing the window writes the layout file of the page that was shown.
            Assert.True(File.Exists(PathResolver.AppEntriesAndExitsDockLayoutXmlFilename));
        }

        [Fact]
        public void SystemSettingsLayoutPickerDrawsItsLayoutsIcon()
        {
            Directory.CreateDirectory(PathResolver.UserChartLayoutsConfigDir);
            // A layouts file holding one layout, so the picker's table has a first row to draw.
            File.WriteAllText(PathResolver.MyLayoutsXml, "<Layouts><Layout><Name>Rsi</Name><AreaScripts>MAIN;RSI(14)</AreaScripts><AreaSizes>0.7;0.3</AreaSizes><Category>Mine</Category></Layout></Layouts>");
            openMainWindow();
            object icon = null;
            runCommandWithDialog<SystemSettingsForm>("SystemSettings", form =>
            {
                var popup = find<PopupContainerEdit>(form, "popupDefaultLayout");
                popup.PerformButtonClick(popup.Properties.Buttons[0]);
                var picker = (Control)typeof(SystemSettingsForm).GetField("chartLayoutPicker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                var table = descendants(picker).OfType<DataGridView>().Single();
                // The formatted value of the first cell in the first row is the layout's icon.
                icon = table.Rows[0].Cells[0].FormattedValue;
            });
            // Any Image subclass passes.
            Assert.IsAssignableFrom<Image>(icon);
        }

        // The page the main window saved at closing comes back with its panels as the user left them: a panel
        // closed (which the page turns into auto-hide) opens again at the width it had.
        [Fact]
        public void TheExcelTemplatesPagesPanelWidthComesBack()
        {
            // Finds a dock panel by its caption; Single fails when no panel or more than one panel
            // has that caption.
            DevExpress.XtraBars.Docking.DockPanel panel(Control c, string text) => descendants(c).OfType<DevExpress.XtraBars.Docking.DockPanel>().Single(p => p.Text == text);
            var form = openMainWindow();
            // The width is set directly, with no drag, to a value the new page must restore.
            panel(form, "Symbol Lists").Width = 350;
            var library = panel(form, "Template Library");
            // The page is a singleton: another test's Reset Dock Layouts leaves its version "reset", whose save the next start refuses.
            library.DockManager.LayoutVersion = "";
            library.Width = 260;
            // The panel's own "x" button closes it before the window saves its layout on closing.
            descendants(library).OfType<Button>().Single(b => b.Text == "x").PerformClick();
            form.Close();
            // Other tests use the singleton page's picker.
            library.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
            using (var window = new Form { Size = new Size(1200, 800) })
            {
                window.Controls.Add(new ExcelTemplatesUserControl { Dock = DockStyle.Fill });
                window.Show();
                Application.DoEvents();
                // The new page reads the layout the closing window saved: Symbol Lists comes back
                // at 350, and the closed library comes back auto-hidden.
                Assert.Equal(350, panel(window, "Symbol Lists").Width);
                library = panel(window, "Template Library");
                Assert.Equal(DevExpress.XtraBars.Docking.DockVisibility.AutoHide, library.Visibility);
                library.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                // Once it is shown, the library has the 260 width it had when it was closed.
                Assert.Equal(260, library.Width);
            }
        }

        // The Reports Viewer's chart panel, shown (another test may have closed it).
        static DevExpress.XtraBars.Docking.DockPanel shownReportsChartPanel(JalveVelForm form)
        {
            // Page 1 is the Reports Viewer.
            form.SetSelectedTabPageIndex(1);
            Application.DoEvents();
            var chart = descendants(form).OfType<DevExpress.XtraBars.Docking.DockPanel>().Single(p => p.Text == "Chart");
            if (chart.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
                ReportsViewerUserControl.Instance.btnViewChart.PerformClick();
            return chart;
        }

        /// <summary>
        /// Calls a protected handler of Control, such as OnMouseDown, through reflection, with a
        /// single click at (x, y) in the control's own coordinates, so no real cursor or window
        /// message is needed.
        /// </summary>
        internal static void mouse(Control c, string name, MouseButtons button, int x, int y) =>
            typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });

        // The user drags the chart panel's inner edge 100 pixels to the left: the panel widens, and the viewer keeps
        // the width (its EndSizing handler).
        [Fact]
        public void DraggingTheReportsChartPanelsEdgeSizesItAndKeepsTheWidth()
        {
            var chart = shownReportsChartPanel(openMainWindow());
            int width = chart.Width;
            // The press lands at x 1, on the panel's left edge. The move to x -99 is 100 pixels to
            // the left, so a width of 400, for example, becomes 500.
            mouse(chart, "OnMouseDown", MouseButtons.Left, 1, 200);
            mouse(chart, "OnMouseMove", MouseButtons.Left, -99, 200);
            mouse(chart, "OnMouseUp", MouseButtons.Left, -99, 200);
            Assert.Equal(width + 100, chart.Width);
            // The setting holds the same width the panel now shows.
            Assert.Equal(width + 100, Properties.SeriesChartSettings.Default.ReportsViewerChartWidth);
        }

        // The user drags the chart panel's edge past the page's left border: the drag stops with the panel inside the
        // page, its edge where the user can grab it and the reports keeping room.
        [Fact]
        public void DraggingTheReportsChartPanelsEdgePastThePageKeepsItInside()
        {
            var chart = shownReportsChartPanel(openMainWindow());
            int width = chart.Width;
            mouse(chart, "OnMouseDown", MouseButtons.Left, 1, 200);
            // x -5000 lies far past the page's left border.
            mouse(chart, "OnMouseMove", MouseButtons.Left, -5000, 200);
            mouse(chart, "OnMouseUp", MouseButtons.Left, -5000, 200);
            var reports = chart.Parent.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Fill);
            // Checked before the width is put back: the panel's left edge must still be inside the
            // page, and the report area must keep some width.
            bool inside = chart.Left > 0 && reports.Width > 0;
            // The page is a singleton whose chart other tests drag.
            chart.Width = width;
            Assert.True(inside);
        }

        // The chart panel closed with its close button comes back docked where it was when the user shows it again.
        [Fact]
        public void TheReportsChartPanelClosedComesBackDockedWhenShown()
        {
            var chart = shownReportsChartPanel(openMainWindow());
            // The close button of the panel's own caption bar, not of the panels of the chart in it.
            chart.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "x").PerformClick();
            Assert.False(chart.Visible);
            ReportsViewerUserControl.Instance.btnViewChart.PerformClick();
            Assert.Equal(DevExpress.XtraBars.Docking.DockVisibility.Visible, chart.Visibility);
            // Read through Control so that the WinForms docking is what gets checked.
            Assert.Equal(DockStyle.Right, ((Control)chart).Dock);
        }

        // A page the user does not open in a session keeps the layout saved before.
        [Fact]
        public void APageNotShownKeepsItsSavedDockLayout()
        {
            // A page layout saved at 355 wide, which the window must leave unchanged.
            string saved = "<DockLayout Version=\"\"><Panel Name=\"dockPanel1\" Dock=\"Left\" Visibility=\"Visible\" Width=\"355\" Height=\"668\" /></DockLayout>";
            Directory.CreateDirectory(Path.GetDirectoryName(PathResolver.AppEntriesAndExitsDockLayoutXmlFilename));
            File.WriteAllText(PathResolver.AppEntriesAndExitsDockLayoutXmlFilename, saved);
            // The window closes without page 2 ever being selected.
            openMainWindow().Close();
            // The file must match the saved text exactly.
            Assert.Equal(saved, File.ReadAllText(PathResolver.AppEntriesAndExitsDockLayoutXmlFilename));
        }

        // System Settings' Reset Docking Layouts reaches the pages not opened in the session: their files take the
        // reset version, which the next start refuses, so their default layouts show.
        [Fact]
        public void ResetDockingLayoutsReachesThePagesNotShown()
        {
            string[] files = { PathResolver.AppEntriesAndExitsDockLayoutXmlFilename, PathResolver.AppReportsViewerUserControlDockLayoutXmlFilename };
            Directory.CreateDirectory(Path.GetDirectoryName(files[0]));
            foreach (string file in files)
                // No panels: the pages (one for the run) keep their panels where other tests expect them.
                File.WriteAllText(file, "<DockLayout Version=\"\" />");
            var form = openMainWindow();
            // Checking the box is the only action taken on the dialog; closing it applies the
            // reset.
            runCommandWithDialog<SystemSettingsForm>("SystemSettings", settings => find<CheckEdit>(settings, "checkEditResetLayouts").Checked = true);
            form.Close();
            // Both files now carry the reset version, even though neither page was opened in this
            // session.
            Assert.All(files, file => Assert.Contains("Version=\"reset\"", File.ReadAllText(file)));
        }

        [Fact]
        public void TheChartLayoutsTabBringsItsPanelToTheFront()
        {
            using (var window = new Form { Size = new Size(1200, 800) })
            {
                window.Controls.Add(new MultipleChartControl { Dock = DockStyle.Fill });
                window.Show();
                Application.DoEvents();
                var layouts = descendants(window).OfType<DevExpress.XtraBars.Docking.DockPanel>().Single(p => p.Text == "Chart Layouts");
                var tabs = layouts.Parent.Controls.OfType<ToolStrip>().Single();
                // GetChildAtPoint takes the parent's coordinates, the same frame Left and Top use.
                // Before the click, the control at the centre of the layouts panel is some other
                // control, meaning another panel covers it.
                Assert.NotSame(layouts, layouts.Parent.GetChildAtPoint(new Point(layouts.Left + layouts.Width / 2, layouts.Top + layouts.Height / 2)));
                tabs.Items.Cast<ToolStripItem>().Single(t => t.Text == "Chart Layouts").PerformClick();
                // After its tab is clicked, the layouts panel is the one on top at its own centre.
                Assert.Same(layouts, layouts.Parent.GetChildAtPoint(new Point(layouts.Left + layouts.Width / 2, layouts.Top + layouts.Height / 2)));
            }
        }

        [Fact]
        public void TheAsciiAndPelratraProviderViewsShowTheirEditorsAtFullHeight()
        {
            // Each view gets a window of its own, which the using block disposes before the next
            // view is made.
            foreach (var view in new Control[] { (Control)Activator.CreateInstance(typeof(ASCIIFilesDataProviderView)), new PELRATRADataProviderView() })
            using (var window = new Form { Size = new Size(700, 600) })
            {
                view.Dock = DockStyle.Fill;
                window.Controls.Add(view);
                window.Show();
                Application.DoEvents();
                // The message gives the editor's name and height when one is shorter than 17
                // pixels.
                Assert.All(descendants(view).OfType<TextEdit>().Where(e => e.Visible), e => Assert.True(e.Height >= 17, e.Name + " " + e.Height));
            }
        }

        [Fact]
        public void TheMultiChartAddsChartsWithoutEmptyCellsAndGoesBackToOneChart()
        {
            var window = new Form { Size = new Size(1000, 700) };
            var charts = new MultipleChartControl { Dock = DockStyle.Fill };
            window.Controls.Add(charts);
            window.Show();
            Application.DoEvents();
            // The toolbar items are collected once and then clicked from that list.
            var buttons = descendants(charts).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToList();
            buttons.Single(b => b.Text == "Add Below").PerformClick();
            buttons.Single(b => b.Text == "Add Right").PerformClick();
            Application.DoEvents();
            // The first chart spans the width of the two charts under it.
            var shown = charts.GetCharts().Select(c => c.Bounds).ToList();
            // One chart plus one added below and one added right makes three.
            Assert.Equal(3, shown.Count);
            // The third chart's right edge lines up with the first chart's right edge.
            Assert.Equal(shown[2].Right, shown[0].Right);

            // Setting DialogResult closes a modal form, so each confirmation that opens while One
            // Chart runs is answered Yes.
            EventHandler yes = (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) box.DialogResult = DialogResult.Yes; };
            Application.Idle += yes;
            try
            {
                buttons.Single(b => b.Text == "One Chart").PerformClick();
            }
            finally
            {
                // Removed even if the click throws, so later facts' dialogs are not answered Yes.
                Application.Idle -= yes;
            }
            Assert.Single(charts.GetCharts());
            window.Close();
            // A form opened with Show is disposed when it is closed, so this confirms that closing
            // went through.
            Assert.True(window.IsDisposed);
        }
    }
}

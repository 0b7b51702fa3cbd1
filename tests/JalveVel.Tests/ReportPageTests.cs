using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using JalveVel.Business;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Licensing;
using JalveVel.Reports;
using JalveVel.UI;
using SpreadsheetGear;
using Xunit;

namespace JalveVel.Tests
{
    // Reports as a user makes them: a template picked on the Excel Templates page over the ticked
    // symbols of a list, run with the page's Run button into the Reports Viewer, and the viewer's
    // own buttons.
    public class ReportPageTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelPage-" + Guid.NewGuid().ToString("N"));
        readonly JalveVelForm form;
        ExcelTemplatesUserControl page => ExcelTemplatesUserControl.Instance;
        ReportsViewerUserControl viewer => ReportsViewerUserControl.Instance;

        public ReportPageTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            // A subscriber's: some templates need a licensed version the full licence lacks.
            Licenser.License = new LicenseSubscription("Tester", DateTime.Now.AddDays(1), false, null);
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            _ = typeof(VALLATRO.CLOSE);
            // The window's controls would make Windows Forms' context this thread's, where the test
            // framework then waits for a message loop that never runs: the test's own is kept.
            var context = System.Threading.SynchronizationContext.Current;
            form = new JalveVelForm();
            form.FormClosing += (s, e) => { foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages) tab.Controls.Clear(); };
            form.Show();
            pump(() => field<ProgressBar>(page, "_loadingBar") == null);
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
        }

        public void Dispose()
        {
            form.Close();
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        static T field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        static void pump(Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done(), "waited for " + new System.Diagnostics.StackTrace(1, true).GetFrame(0));
        }

        // Ticks the list Groups of these symbols' closes (one a weekday from 2024-01-01), picks the
        // template of the category and gives back the page's copy of it, where a user edits the
        // settings.
        IWorkbook pick(string category, string template, Dictionary<string, double[]> closes)
        {
            Directory.CreateDirectory(PathResolver.UserSymbolListsDir);
            File.WriteAllLines(Path.Combine(PathResolver.UserSymbolListsDir, "Groups.txt"), closes.Keys);
            JalveVel.Edge.SymbolListManager.Instance.SymbolListsDir = null;
            ExcelTemplateLibrary.Instance.PrepareUserConfig();
            ExcelTemplateLibrary.Instance.LoadLibraryFromTemplates(ExcelTemplateLibrary.GetAllTemplates());
            var symbols = field<ActiveSymbols>(page, "activeSymbols1");
            SymbolListPanel.Select(symbols, "my lists/groups");
            ReportTaskTests.withBars(symbols.SelectedSymbolList, closes);
            field<ExcelTemplatePicker>(page, "excelTemplatePicker1").SetSelectedTemplate(Path.Combine(PathResolver.SystemExcelTemplatesDir, category), template);
            return field<TemplateView>(page, "templateView1").workbookView1.ActiveWorkbook;
        }

        // The Run button on the report date; the report the viewer opens.
        IWorkbook run(DateTime date)
        {
            field<BarEditItem>(page, "barEditDate").EditValue = date;
            Application.RaiseIdle(EventArgs.Empty);
            IWorkbookViewer before = viewer.GetActiveWorkbookViewer();
            field<BarButtonItem>(page, "btnRun").PerformClick();
            pump(() => viewer.GetActiveWorkbookViewer() is IWorkbookViewer shown && shown != before && !TaskProgress.Instance.IsRunningTask);
            return viewer.GetActiveWorkbookViewer().Workbook;
        }

        // Add To Favorites on a report's row puts its symbol and close on the favorites watch list,
        // made from the application template on first use; Open Favorites shows it in the viewer.
        [Fact]
        public void AddToFavoritesPutsTheReportRowOnTheListOpenFavoritesShows()
        {
            IWorkbook book = Factory.GetWorkbook();
            book.Worksheets[0].Name = "Report";
            book.Worksheets[0].Cells["A1:B2"].Value = new object[,] { { "Symbol", "Close" }, { "AAPL", 185.5 } };
            book.Names.Add("ER_DATA", "=Report!$A$2:$B$2");
            book.Names.Add("ER_SYMBOL_COL", "=Report!$A:$A");
            book.Names.Add("ER_CLOSE_COL", "=Report!$B:$B");
            book.SaveAs(Path.Combine(root, "report.xlsx"), FileFormat.OpenXMLWorkbook);
            viewer.DetachFavorites(); // another test's list
            form.SetSelectedTabPageIndex(1);
            var shown = (WorkbookViewerUserControl)viewer.AddDocument(Path.Combine(root, "report.xlsx"));
            shown.Workbook.Worksheets["Report"].Cells["A2"].Select();

            field<BarButtonItem>(shown, "btnAddToFavoritesWatchList").PerformClick();
            viewer.btnOpenFavorites.PerformClick();

            pump(() => viewer.GetActiveWorkbookViewer().Workbook.FullName == PathResolver.UserWatchListsFavoritesFilename);
            IWorkbook favorites = viewer.GetActiveWorkbookViewer().Workbook;
            Assert.Equal(new object[] { "AAPL", 185.5, "" }, new[] { "A4", "D4", "A5" }.Select(c => favorites.Worksheets["Favorites"].Cells[c].Value ?? ""));

            // Opened again, the list stays one document, and shows.
            viewer.btnOpenFavorites.PerformClick();
            Application.DoEvents();
            var list = (Control)viewer.GetActiveWorkbookViewer();
            Assert.Single(viewer.TabbedView.Documents.Cast<DevExpress.XtraBars.Docking2010.Views.BaseDocument>(), d => d.Control == list);
            Assert.True(list.Visible);
        }

        // The symbols selected in a Last Bar Values report go with their close, one row each; those
        // selected in a Relative Strength report's symbol column go too.
        [Fact]
        public void AddToFavoritesTakesTheSelectedSymbolsOfAReport()
        {
            viewer.DetachFavorites(); // another test's list
            void add(IWorkbook report, string sheet, string cell)
            {
                var shown = (WorkbookViewerUserControl)viewer.GetActiveWorkbookViewer();
                (report.Worksheets[sheet]).Select();
                report.Worksheets[sheet].Cells[cell].Select();
                Application.DoEvents();
                field<BarButtonItem>(shown, "btnAddToFavoritesWatchList").PerformClick();
            }
            pick("Reports.category.xml", Path.Combine(PathResolver.SystemExcelTemplatesDir, "Last Bar Values.xlsx"), prices);
            IWorkbook values = run(new DateTime(2024, 1, 5));
            add(values, "Values", "A4");
            add(values, "Values", "C5");
            pick("Reports.category.xml", Path.Combine(PathResolver.SystemExcelTemplatesDir, "Relative Strength.xlsx"), prices);
            IWorkbook strength = run(new DateTime(2024, 1, 5));
            add(strength, "Rank", "A5");

            viewer.btnOpenFavorites.PerformClick();
            pump(() => viewer.GetActiveWorkbookViewer().Workbook.FullName == PathResolver.UserWatchListsFavoritesFilename);
            IWorksheet favorites = viewer.GetActiveWorkbookViewer().Workbook.Worksheets["Favorites"];
            Assert.Equal(new object[] { "AAA", 260.0, "BBB", 17.0, strength.Worksheets["Rank"].Cells["A5"].Text, "" }, new[] { "A4", "D4", "A5", "D5", "A6", "A7" }.Select(c => favorites.Cells[c].Value ?? ""));
        }

        // A template of the user's own with no type runs as a general report: the script over its
        // column on the symbol of its row, from the default price provider's bars.
        [Fact]
        public void AGeneralTemplateOfTheUsersOwnRuns()
        {
            IWorkbook book = Factory.GetWorkbook();
            book.Worksheets[0].Name = "Values";
            book.Worksheets[0].Cells["A3:B4"].Value = new object[,] { { "Symbol", "MA(4)" }, { "AAA", null } };
            book.Names.Add("ER_SYMBOL_COL", "=Values!$A$4");
            book.Names.Add("ERF_1", "=Values!$B$3");
            string template = Path.Combine(Directory.CreateDirectory(PathResolver.ExcelTemplatesDir).FullName, "My MA.xlsx");
            book.SaveAs(template, FileFormat.OpenXMLWorkbook);
            File.WriteAllLines(Path.Combine(root, "AAA.csv"), new[] { "Date,Open,High,Low,Close,Volume" }
                .Concat(prices["AAA"].Select((c, i) => $"2024-01-0{i + 1},{c},{c},{c},{c},1000")));
            var files = new JalveVel.Edge.DataProviders.ASCIIFilesPriceDataProvider { Name = "Test Files", RootFolder = root, IsDefault = true };
            JalveVel.Edge.DataProviders.Providers.Instance.Definitions.Insert(0, files);
            try
            {
                pick("MyTemplates.category.xml", template, prices);
                // 01-05: the closes 240, 245, 250 and 260.
                Assert.Equal(248.75, run(new DateTime(2024, 1, 5)).Worksheets["Values"].Cells["B4"].Value);
            }
            finally
            {
                JalveVel.Edge.DataProviders.Providers.Instance.Definitions.Remove(files);
            }
        }

        // The batch template puts its Choose File and Choose Folder buttons on Template Info.
        [Fact]
        public void TradeSimulationBatchShowsItsChooseButtons()
        {
            IWorkbook shown = pick("Reports.category.xml", Path.Combine(PathResolver.SystemExcelTemplatesDir, "TradeSimulationBatch.xlsx"), prices);
            Assert.Equal(new[] { "Choose File", "Choose Folder" }, shown.Worksheets["Template Info"].Shapes.Cast<SpreadsheetGear.Shapes.IShape>().Select(s => s.Name).OrderBy(n => n));
        }

        // The warehouse templates put their Change Settings button on Template Info.
        [Fact]
        public void WarehouseTemplatesShowTheirChangeSettingsButton()
        {
            foreach (string template in new[] { "Warehouse Master.xlsx", "Warehouse Returns.xlsx" })
            {
                IWorkbook shown = pick("Warehouse.category.xml", Path.Combine(PathResolver.SystemExcelTemplatesDir, template), prices);
                Assert.Contains("Change Settings", shown.Worksheets["Template Info"].Shapes.Cast<SpreadsheetGear.Shapes.IShape>().Select(s => s.TextFrame.Characters.Text));
            }
        }

        // Good, Bad, Ugly v2 buckets each symbol's 3-bar change by 1 % within 3 standard deviations:
        // AAA 260 / 240 - 1, BBB 17 / 21 - 1, sd .1369, so 41 %. One run, one report of one time stamp.
        [Fact]
        public void GoodBadUglyV2BucketsTheChangeOfPriceLevels()
        {
            pick("Reports.category.xml", Path.Combine(PathResolver.SystemExcelTemplatesDir, "Good Bad Ugly V2.xlsx"), prices);
            IWorkbook report = run(new DateTime(2024, 1, 5));
            Assert.Equal(new[] { report.FullName }, Directory.GetFiles(PathResolver.UserReportsDir, "Good Bad Ugly V2 *"));
            Assert.Matches(@"^Good Bad Ugly V2 [-0-9]+ \d{6}\.xlsx$", Path.GetFileName(report.FullName));
            IWorksheet histogram = report.Worksheets["Histogram Data"];
            Assert.Equal("<= -0.41", histogram.Cells["B1"].Text);
            Assert.Equal(2.0, histogram.Cells[2, 1, 2, 200].Cast<IRange>().Sum(c => c.Value as double? ?? 0));
        }

        // Export to CSV writes a file a ticked symbol and lists each on its own report row.
        [Fact]
        public void ExportToCSVListsEachSymbolOnItsRow()
        {
            IWorkbook shown = pick("Reports.category.xml", Path.Combine(PathResolver.SystemExcelTemplatesDir, "Export To CSV.xlsx"), prices);
            string folder = Directory.CreateDirectory(Path.Combine(root, "csv")).FullName;
            shown.Names["ER_SETTING_OUTPUTFOLDER"].RefersToRange.Value = folder;
            IWorksheet report = run(new DateTime(2024, 1, 5)).Worksheets["Report"];
            Assert.Equal(new[] { "AAA", "BBB", Path.Combine(folder, "BBB.csv"), "" }, new[] { "A7", "A8", "F8", "A9" }.Select(c => report.Cells[c].Text));
        }

        // The options report asks the options API for the template's symbol and dates; the answer
        // averages the report server's AAPL trades of those dates only (May 2021's two trades of
        // 7 DTE at delta -0.9: -0.265 on 05-10 and on 05-28 -0.245); a DTE traded at one delta
        // only (45 at 0.5) leaves its other deltas empty.
        [Fact]
        public void OptionsByDeltaReportsTheTradesOfTheAskedDates()
        {
            File.AppendAllLines(Path.Combine(PathResolver.LocalAppDataRoot, "ReportServer", "options", "pbd", "AAPL.csv"), new[] { "2021-05-28,7,-0.9,-0.245", "2021-05-28,45,0.5,0.12" });
            IWorkbook shown = pick("WebAndOptions.category.xml", Path.Combine(PathResolver.SystemExcelTemplatesDir, "OptionsPerformanceByDelta.xlsx"), prices);
            foreach (var setting in new Dictionary<string, object> { ["SYMBOL"] = "AAPL", ["FROMYEAR"] = 2021, ["FROMMONTH"] = 5, ["FROMDAY"] = 1, ["TOYEAR"] = 2021, ["TOMONTH"] = 5, ["TODAY"] = 31 })
                shown.Names["ER_SETTING_" + setting.Key].RefersToRange.Value = setting.Value;
            IWorksheet report = run(new DateTime(2024, 1, 5)).Worksheets["Report"];
            Assert.Equal(new object[] { "API OK!", 7.0, -0.9, -0.255, 45.0, 0.12, null }, new[] { "F1", "B3", "A5", "B5", "D3", "D18", "D5" }.Select(c => report.Cells[c].Value is double d ? Math.Round(d, 10) : report.Cells[c].Value));
        }

        // The viewer's Information tab shows the shipped help document.
        [Fact]
        public void TheViewersInformationTabShowsItsDocument()
        {
            form.SetSelectedTabPageIndex(1);
            viewer.AddInformationView();
            Application.DoEvents();
            var info = ChartWindowTests.descendants(viewer).OfType<ReportViewInformation>().Last();
            Assert.StartsWith("Reports Viewer", field<DevExpress.XtraRichEdit.RichEditControl>(info, "richEditControl1").Text);
        }

        // Closing the viewer's active tab (the Information tab read after a run) shows the report
        // that takes its place.
        [Fact]
        public void ClosingTheActiveTabShowsTheReportBesideIt()
        {
            IWorkbook book = Factory.GetWorkbook();
            book.Worksheets[0].Cells["A1"].Value = "Trade Simulation Batch Summary";
            book.SaveAs(Path.Combine(root, "summary.xlsx"), FileFormat.OpenXMLWorkbook);
            form.SetSelectedTabPageIndex(1);
            viewer.AddInformationView();
            var report = (Control)viewer.AddDocument(Path.Combine(root, "summary.xlsx"));
            var info = viewer.TabbedView.Documents.Last(d => d.Control is ReportViewInformation);
            viewer.TabbedView.ActivateDocument(info.Control);

            viewer.TabbedView.Close(info);

            Application.DoEvents();
            Assert.Same(report, viewer.GetActiveWorkbookViewer());
            Assert.True(report.Visible);
        }

        // Create Symbol List on an Extract Simulation Indexes report opens the list editor on the
        // indexes of its Values sheet.
        [Fact]
        public void CreateSymbolListOnExtractedIndexesListsThem()
        {
            IWorkbook book = ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Extract Simulation Indexes.xlsx"));
            book.Worksheets["Values"].Cells["A4:C5"].Value = new object[,] { { "IdxRise", null, 0.01 }, { "idxSPYDaily%", null, 0.1 } };
            book.Worksheets["Values"].Cells["C3"].Value = book.DateTimeToNumber(new DateTime(2024, 1, 3));
            book.SaveAs(Path.Combine(root, "indexes.xlsx"), FileFormat.OpenXMLWorkbook);
            form.SetSelectedTabPageIndex(1);
            var shown = (WorkbookViewerUserControl)viewer.AddDocument(Path.Combine(root, "indexes.xlsx"));
            shown.Workbook.Worksheets["Values"].Cells["A4"].Select();
            string listed = null;
            EventHandler read = (s, e) =>
            {
                var editor = Application.OpenForms.OfType<SymbolListEditorForm>().FirstOrDefault();
                if (editor == null || listed != null) return;
                listed = string.Join(",", editor.SymbolList.GetSymbols().Select(i => i.Symbol));
                editor.Close();
            };
            Application.Idle += read;
            try { field<BarButtonItem>(shown, "btnCreateSymbolList").PerformClick(); }
            finally { Application.Idle -= read; }
            Assert.Equal("IdxRise,idxSPYDaily%", listed);
        }

        // Export Settings to Excel opens the settings in a window of their own (a look-up of the standalone
        // viewer); the Reports Viewer page keeps its viewer.
        [Fact]
        public void ASettingsWindowOfItsOwnLeavesTheViewerOnItsPage()
        {
            form.SetSelectedTabPageIndex(3);
            ((BarButtonItem)CommandManager.Instance.Commands["ExportSettingsToExcel"].CommandInstances[0]).PerformClick();
            Application.OpenForms.OfType<WorkbookViewerForm>().Single().Close();
            Assert.Same(form, viewer.FindForm());
        }

        // A report of these cells (a text starting with '=' is a formula) and its sheet's window, opened in the Reports Viewer.
        WorkbookViewerUserControl show(Dictionary<string, object> cells, Action<IWorksheetWindowInfo> window = null)
        {
            IWorkbook book = Factory.GetWorkbook();
            foreach (var cell in cells)
                if (cell.Value is string f && f.StartsWith("=")) book.Worksheets[0].Cells[cell.Key].Formula = f;
                else book.Worksheets[0].Cells[cell.Key].Value = cell.Value;
            window?.Invoke(book.Worksheets[0].WindowInfo);
            book.SaveAs(Path.Combine(root, "report.xlsx"), FileFormat.OpenXMLWorkbook);
            form.SetSelectedTabPageIndex(1);
            var shown = (WorkbookViewerUserControl)viewer.AddDocument(Path.Combine(root, "report.xlsx"));
            Application.DoEvents();
            return shown;
        }

        // The main window's Reports Viewer tab leaves out the items a merged ribbon marks Remove (the viewer's
        // Save and Save As, the report's Open and View Chart) and joins the report's Report group into the viewer's.
        [Fact]
        public void TheMergedRibbonLeavesOutItemsMarkedRemoveAndJoinsGroupsOfOneCaption()
        {
            show(new Dictionary<string, object> { ["A1"] = 311.25 });
            var groups = ChartWindowTests.descendants(form.Ribbon).OfType<GroupBox>().ToList();
            string[] items(GroupBox group) => ChartWindowTests.descendants(group).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Select(i => i.Text).ToArray();
            Assert.Equal(new[] { "Open Report", "Open Reports Folder", "Save", "Save As", "Allow Editing" }, items(groups.Single(g => g.Text == "Report")));
            Assert.DoesNotContain("View Chart", groups.SelectMany(items));
        }

        // The cell the report's view shows at this point of the view.
        static IRange at(WorkbookViewerUserControl shown, int x, int y) => shown.WorkbookView.LocationToRange(new System.Drawing.Point(x, y));

        // A point of the report's grid, in the grid's own coordinates, inside the cell of this address.
        static System.Drawing.Point inCell(WorkbookViewerUserControl shown, string address)
        {
            var grid = canvas(shown);
            var p = Enumerable.Range(0, 500).SelectMany(x => Enumerable.Range(0, 100).Select(y => new System.Drawing.Point(x, y))).First(q => at(shown, q.X, q.Y)?.Address == address);
            return new System.Drawing.Point(p.X - grid.Left, p.Y - grid.Top);
        }

        // A middle click on the shown report's tab, which closes it.
        static void middleClickTab(WorkbookViewerUserControl shown)
        {
            var tabs = (TabControl)shown.Parent.Parent;
            var tab = tabs.GetTabRect(tabs.SelectedIndex);
            EditorLayoutFormTests.mouse(tabs, "OnMouseUp", MouseButtons.Middle, tab.X + 5, tab.Y + 5);
            Application.DoEvents();
        }

        // The grid the view draws its cells on.
        static Control canvas(WorkbookViewerUserControl shown) => shown.WorkbookView.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Fill);

        // Clicks a button of the report's ribbon; tells whether the report's grid was drawn anew.
        static bool click(WorkbookViewerUserControl shown, string button)
        {
            var paints = new Paints(canvas(shown));
            Application.AddMessageFilter(paints);
            try
            {
                Application.DoEvents();
                paints.Count = 0;
                field<BarButtonItem>(shown, button).PerformClick();
                Application.DoEvents();
            }
            finally
            {
                Application.RemoveMessageFilter(paints);
            }
            return paints.Count > 0;
        }

        sealed class Paints : IMessageFilter
        {
            readonly IntPtr window;
            public int Count;

            public Paints(Control control) { window = control.Handle; }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == 0xF && m.HWnd == window) Count++; // WM_PAINT
                return false;
            }
        }

        // The window made active, as a click on it makes it on a desktop: Xvfb has no window manager,
        // and Mono then takes the window with the display's keyboard focus for the active one.
        static void activate(Form window)
        {
            var x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            var display = (IntPtr)x11.GetField("DisplayHandle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            XSetInputFocus(display, window.Handle, 1 /* RevertToPointerRoot */, IntPtr.Zero);
            Application.DoEvents();
        }

        [System.Runtime.InteropServices.DllImport("libX11")]
        static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        // Calculate Now (main window active) draws the results it changed: the intraday cell shows the
        // close of the data server's intraday file, and #N/A again once intraday is off; a
        // calculation that changes no result draws nothing.
        [Fact]
        public void CalculateNowDrawsTheResultsItChanged()
        {
            string server = DataUpdateStatusManager.baseAddress;
            DataUpdateStatusManager.baseAddress = Path.Combine(root, "DataServer");
            Directory.CreateDirectory(Path.Combine(root, "DataServer", "intraday"));
            File.WriteAllText(Path.Combine(root, "DataServer", "intraday", "AAPL.csv"), "Date,Open,High,Low,Close,Volume\n2023-10-28,188,189,187,188.88,1000\n");
            var shown = show(new Dictionary<string, object> { ["A1"] = "=ER(\"INTRADAY\",\"CLOSE\",\"\",\"TOS;AAPL\")" });
            activate(form);
            try
            {
                (string, bool) calculateNow(bool intraday)
                {
                    JalveVel.Edge.DataProviders.IntradayDataProviders.Instance.EnableIntraday = intraday;
                    bool drawn = click(shown, "barBtnCalculateNow");
                    return (shown.Workbook.Worksheets[0].Cells["A1"].Text, drawn);
                }
                Assert.Equal(new[] { ("188.88", true), ("#N/A", true), ("#N/A", false) }, new[] { calculateNow(true), calculateNow(false), calculateNow(false) });
            }
            finally
            {
                JalveVel.Edge.DataProviders.IntradayDataProviders.Instance.EnableIntraday = false;
                DataUpdateStatusManager.baseAddress = server;
                // Closed, the report no longer follows the intraday updates of later tests.
                viewer.TabbedView.Close(viewer.TabbedView.Documents.Single(d => d.Control == shown));
            }
        }

        // Zoom In and Display Headings on the report's ribbon draw the sheet at its new zoom, then without headings.
        [Fact]
        public void ZoomInAndDisplayHeadingsDrawTheSheetAnew()
        {
            var shown = show(new Dictionary<string, object> { ["A1"] = 311.25 });
            IWorksheetWindowInfo window = shown.Workbook.Worksheets[0].WindowInfo;
            bool zoomed = click(shown, "btnZoomIn");
            bool headings = click(shown, "btnShowHeadings");
            Assert.Equal(((120, true), (false, true)), ((window.Zoom, zoomed), (window.DisplayHeadings, headings)));
        }

        // Freeze Panes with C3 active keeps rows 1-2 in place when the sheet is scrolled down 40 rows; a second click unfreezes and draws the sheet anew.
        [Fact]
        public void FreezePanesKeepsTheTopRowsInPlace()
        {
            var shown = show(new Dictionary<string, object> { ["A1"] = "Symbol", ["A2"] = "Close" });
            IWorksheet sheet = shown.Workbook.Worksheets[0];
            int top = Enumerable.Range(0, 100).First(y => at(shown, 100, y)?.Row == 0), third = Enumerable.Range(0, 100).First(y => at(shown, 100, y)?.Row == 2);
            sheet.Cells["C3"].Select();
            click(shown, "btnFreezePanes");
            sheet.WindowInfo.ScrollRow += 40;
            var frozen = (at(shown, 100, top).Row, at(shown, 100, third).Row);
            bool drawn = click(shown, "btnFreezePanes");
            Assert.Equal(((0, 42), (0, 2), true), (frozen, (at(shown, 100, top).Row, at(shown, 100, third).Row), drawn));
        }

        // A report saved with its header row frozen opens with the row kept in place.
        [Fact]
        public void AReportSavedWithFrozenPanesOpensFrozen()
        {
            var shown = show(new Dictionary<string, object> { ["A1"] = "Symbol" }, window => { window.SplitRows = 1; window.FreezePanes = true; });
            shown.Workbook.Worksheets[0].WindowInfo.ScrollRow += 40;
            Assert.Equal(0, Enumerable.Range(0, 100).Select(y => at(shown, 100, y)).First(cell => cell != null).Row);
        }

        // A long text runs on over the empty cell beside it (B2) and stops at one that holds a value (B1).
        [Fact]
        public void ALongTextStopsAtTheNextCellThatHoldsAValue()
        {
            string text = "ER(\"INTRADAY\",\"CLOSE\",\"\",\"TOS;AAPL\") on one line";
            var shown = show(new Dictionary<string, object> { ["A1"] = text, ["B1"] = 311.25, ["A2"] = text });
            var grid = canvas(shown);
            // The pixels of B1 and B2, found by pointing at them.
            int[] row1 = Enumerable.Range(0, 100).Where(y => at(shown, 100, y)?.Row == 0).ToArray();
            int[] row2 = Enumerable.Range(0, 100).Where(y => at(shown, 100, y)?.Row == 1).ToArray();
            int[] columnB = Enumerable.Range(0, 300).Where(x => at(shown, x, row1[0])?.Column == 1).ToArray();
            using (var drawn = new System.Drawing.Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(drawn, new System.Drawing.Rectangle(0, 0, grid.Width, grid.Height));
                // Ink in the cell's left part, where B1's right-aligned number leaves none.
                bool inked(int[] rows) => columnB.Skip(2).Take(14).Any(x => rows.Any(y => drawn.GetPixel(x - grid.Left, y - grid.Top).GetBrightness() < 0.5));
                Assert.Equal((false, true), (inked(row1), inked(row2)));
            }
        }

        // A cell clicked in a report (a symbol: the report's Trade Simulation group on the main window's ribbon becomes
        // enabled) keeps the keyboard on the sheet, and the ribbon its scroll position.
        [Fact]
        public void AClickedCellKeepsTheKeyboardAndTheRibbonItsScrollPosition()
        {
            var shown = show(new Dictionary<string, object> { ["A2"] = "AAPL" });
            shown.Workbook.Names.Add("ER_SYMBOL_COL", "=Sheet1!$A$2");
            activate(form);
            ScrollableControl page() => ChartWindowTests.descendants(form.Ribbon).OfType<FlowLayoutPanel>().Single(f => f.Parent.Visible);
            page().AutoScrollPosition = new System.Drawing.Point(200, 0);
            int scrolled = -page().AutoScrollPosition.X;
            var grid = canvas(shown);
            var a2 = inCell(shown, "$A$2");
            EditorLayoutFormTests.mouse(grid, "OnMouseDown", MouseButtons.Left, a2.X, a2.Y);
            Application.DoEvents();
            Assert.Equal((true, scrolled), (grid.Focused, -page().AutoScrollPosition.X));
        }

        // A click on a header of a report whose data starts in column B sorts the data by the clicked column.
        [Fact]
        public void AClickedHeaderSortsByItsColumnWhenTheDataStartsPastColumnA()
        {
            var shown = show(new Dictionary<string, object> { ["B1"] = "Symbol", ["C1"] = "Gain", ["B2"] = "AAA", ["C2"] = 3, ["B3"] = "BBB", ["C3"] = 1, ["B4"] = "CCC", ["C4"] = 2 });
            shown.Workbook.Names.Add("ER_HEADER_ROW", "=Sheet1!$B$1:$C$1");
            shown.Workbook.Names.Add("ER_DATA", "=Sheet1!$B$2:$C$4");
            var c1 = inCell(shown, "$C$1");
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                EditorLayoutFormTests.mouse(canvas(shown), m, MouseButtons.Left, c1.X, c1.Y);
            Application.DoEvents();
            Assert.Equal("BBB CCC AAA", string.Join(" ", new[] { "B2", "B3", "B4" }.Select(a => shown.Workbook.Worksheets[0].Cells[a].Text)));
        }

        // A middle click on a report's tab closes it while its grid holds the keyboard: the report goes and the one
        // beside it shows, active.
        [Fact]
        public void ClosingAReportWhoseGridHoldsTheKeyboardShowsTheOneBeside()
        {
            var first = show(new Dictionary<string, object> { ["A1"] = 1 });
            var second = show(new Dictionary<string, object> { ["A1"] = 2 });
            activate(form);
            canvas(second).Focus();
            middleClickTab(second);
            Assert.Equal((true, (IWorkbookViewer)first, true), (second.IsDisposed, viewer.GetActiveWorkbookViewer(), first.Visible));
        }

        // A report closes by a middle click on its tab, and the one beside it shows, when its grid is the page's active
        // control but a dialog had the keyboard (an edited report's save question, answered Yes: saved first; Reset
        // Favorites after a click on a favorites cell: the list goes, its file deleted) or while its cell editor is open
        // (the keyboard then goes to the tabs).
        [Fact]
        public void ClosingAReportAfterADialogOrWithItsCellEditorOpenShowsTheOneBeside()
        {
            var first = show(new Dictionary<string, object> { ["A1"] = 1 });
            activateAnsweringNotNow();
            string answer = null;
            using var answering = new System.Windows.Forms.Timer { Interval = 50 };
            answering.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).SelectMany(ChartWindowTests.descendants).OfType<Button>()
                .FirstOrDefault(b => b.Text.Replace("&", "") == answer)?.PerformClick();
            answering.Start();
            void clickA1(WorkbookViewerUserControl shown)
            {
                var a1 = inCell(shown, "$A$1");
                EditorLayoutFormTests.mouse(canvas(shown), "OnMouseDown", MouseButtons.Left, a1.X, a1.Y);
                EditorLayoutFormTests.mouse(canvas(shown), "OnMouseUp", MouseButtons.Left, a1.X, a1.Y);
            }
            void type(WorkbookViewerUserControl shown, char key)
            {
                field<BarButtonItem>(shown, "btnAllowEditing").PerformClick();
                clickA1(shown);
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(canvas(shown), new object[] { new KeyPressEventArgs(key) });
            }
            void closeShowsFirst(WorkbookViewerUserControl shown)
            {
                middleClickTab(shown);
                Assert.Equal((true, (IWorkbookViewer)first, true), (shown.IsDisposed, viewer.GetActiveWorkbookViewer(), first.Visible));
            }

            var edited = show(new Dictionary<string, object> { ["A1"] = 2 });
            type(edited, '7');
            var editor = canvas(edited).Controls.OfType<TextBox>().Single();
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
            answer = "Yes";
            closeShowsFirst(edited);
            Assert.Equal(7.0, Factory.GetWorkbook(Path.Combine(root, "report.xlsx")).Worksheets[0].Cells["A1"].Value);

            var open = show(new Dictionary<string, object> { ["A1"] = 3 });
            type(open, '8');
            var tabs = (TabControl)open.Parent.Parent;
            closeShowsFirst(open);
            Assert.True(tabs.Focused);

            viewer.DetachFavorites(); // another test's list
            viewer.btnOpenFavorites.PerformClick();
            pump(() => viewer.GetActiveWorkbookViewer().Workbook.FullName == PathResolver.UserWatchListsFavoritesFilename);
            var favorites = (WorkbookViewerUserControl)viewer.GetActiveWorkbookViewer();
            clickA1(favorites);
            answer = "OK";
            viewer.btnResetFavorites.PerformClick();
            Application.DoEvents();
            Assert.Equal((false, (IWorkbookViewer)first, true), (File.Exists(PathResolver.UserWatchListsFavoritesFilename), viewer.GetActiveWorkbookViewer(), first.Visible));
        }

        // The main window made active once the start's offers to rebuild the chart scripts (this window's and those earlier
        // tests left), which would hold the keyboard, are answered Not Now.
        void activateAnsweringNotNow()
        {
            pump(() => Application.OpenForms.OfType<ChartScriptRebuildDialog>().Any(d => d.Owner == form));
            foreach (Form prompt in Application.OpenForms.OfType<ChartScriptRebuildDialog>().ToList())
                ChartWindowTests.descendants(prompt).OfType<Button>().Single(b => b.Text == "Not Now").PerformClick();
            activate(form);
        }

        // A click on a report's scroll bar scrolls the sheet and leaves the keyboard (and so the wheel) with its grid.
        [Fact]
        public void AClickOnTheScrollBarLeavesTheKeyboardWithTheGrid()
        {
            var shown = show(new Dictionary<string, object> { ["A1"] = 1 });
            activateAnsweringNotNow();
            var bar = shown.WorkbookView.Controls.OfType<VScrollBar>().Single();
            var wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var below = (IntPtr)((bar.Height - 30) << 16 | bar.Width / 2);
            foreach (int message in new[] { 0x201 /* WM_LBUTTONDOWN */, 0x202 /* WM_LBUTTONUP */ })
                wndProc.Invoke(bar, new object[] { Message.Create(bar.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), below) });
            Application.DoEvents();
            Assert.Equal((true, true), (canvas(shown).Focused, shown.Workbook.Worksheets[0].WindowInfo.ScrollRow > 0));
        }

        static readonly Dictionary<string, double[]> prices = new Dictionary<string, double[]>
        {
            ["AAA"] = new double[] { 230, 240, 245, 250, 260, 270 },
            ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 },
        };
    }
}

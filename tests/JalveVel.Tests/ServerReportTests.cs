using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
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
    // The reports that ask web servers or read the PELRATRA warehouse, run on their shipped
    // templates against the stand-ins: stubs/ReportServers, answering from the deployed
    // ReportServer folder, the deployed sample warehouse export, and PELRATRA prices the test writes.
    public class ServerReportTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelSrv-" + Guid.NewGuid().ToString("N"));
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public ServerReportTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            Licenser.License = new LicensePermanentFull();
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        static IWorkbook shipped(string template) => ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, template));

        static object[] values(IWorksheet sheet, params string[] cells) =>
            cells.Select(a => sheet.Cells[a].Value is double d ? Math.Round(d, 10) : sheet.Cells[a].Value).ToArray();

        static IEnumerable<string> column(IWorksheet sheet, int col, int rows) => Enumerable.Range(0, rows).Select(r => sheet.Cells[r, col].Text);

        const string icon = "<td align=\"center\"><img src=\"/09/img/icons/{0}.gif\" width=\"14\" height=\"16\" alt=\"{0}\"{1}/> </td>";

        static string pickRow(string symbol, string date, string segment, string call, string price, bool sixth) =>
            $"<tr><td><a href=\"/q/{symbol}\">{symbol}</a></td><td>{date}</td>" + string.Format(icon, segment, "  ") +
            string.Format(icon, call, " ") + $"<td>{price}</td>" + (sixth ? "<td>more</td>" : "") + "</tr>";

        // The page's links become text, the icons their labels, the sixth column goes, and a date
        // after today moves back a year; a page lacking the sixth column gives no report.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WebPicksMakesTheScreenerPagePlainOrReportsAMissingColumn(bool sixthColumn)
        {
            File.WriteAllText(Path.Combine(PathResolver.LocalAppDataRoot, "ReportServer", "screener", "index.html"),
                "<html><body><table id=\"stockTable\"><tr><td>Company</td></tr>" +
                pickRow("AAPL", "1/5/2024", "L", "5", "$185.14", sixthColumn) + pickRow("MSFT", "3/1/2099", "F", "1", "$390.00", sixthColumn) +
                (sixthColumn ? "<tr><td colspan=\"6\">legend</td></tr>" : "") + "</table></body></html>");
            var task = new ExcelWebPicksTask(shipped("Web Picks.xlsx"));

            task.TaskStart(null);

            string picks = Path.Combine(PathResolver.UserReportsDir, "CramerPicks.html");
            Assert.Equal(sixthColumn, File.Exists(picks));
            Assert.Equal(sixthColumn, task.ReportFilename != null);
            if (sixthColumn)
                Assert.Equal("<table id=\"stockTable\"><tr><th>Symbol</th><th>Date</th><th>Segment</th><th>Call</th><th>Price</th></tr>" +
                    "<tr><td>AAPL</td><td>1/5/2024</td><td align=\"center\">Lightning Round</td><td align=\"center\">Buy</td><td>$185.14</td></tr>" +
                    "<tr><td>MSFT</td><td>3/1/2098</td><td align=\"center\">Featured Stock</td><td align=\"center\">Sell</td><td>$390.00</td></tr>" +
                    "<tr></tr></table>", File.ReadAllText(picks));
        }

        // Without a data subscription the options report asks the options API for the sample
        // symbol and dates (the stand-in's AAPL data) and lays out one column per DTE, one row per
        // delta, the DTE over the header row (ER_HEADER_ROW's zero-based Row less one).
        [Fact]
        public void OptionsByDeltaLaysOutTheApiAnswerPerDte()
        {
            var task = new ExcelOptionsPBDTask(shipped("OptionsPerformanceByDelta.xlsx"));

            task.TaskStart(null);

            IWorksheet report = Factory.GetWorkbook(task.ReportFilename).Worksheets["Report"];
            Assert.Equal(new object[] { "AAPL", "API OK!", 7.0, 30.0, 60.0, -0.9, 0.265, 0.202, 0.139, 0.9, 0.328 },
                values(report, "B1", "F1", "B3", "C3", "D3", "A5", "B5", "C5", "D5", "A22", "B22"));
            Assert.Equal(new DateTime(2021, 6, 7), report.Workbook.NumberToDateTime((double)report.Cells["C1"].Value));
        }

        // The options API answers on the template's delta grid: trades at -0.5 and 0.5 only sit
        // in those rows, the other deltas empty.
        [Fact]
        public void OptionsByDeltaPutsEachValueUnderItsOwnDelta()
        {
            File.WriteAllLines(Path.Combine(PathResolver.LocalAppDataRoot, "ReportServer", "options", "pbd", "AAPL.csv"),
                new[] { "Date,DTE,Delta,Pct", "2021-06-10,30,-0.5,0.1", "2021-06-10,30,0.5,0.2" });
            var task = new ExcelOptionsPBDTask(shipped("OptionsPerformanceByDelta.xlsx"));

            task.TaskStart(null);

            IWorksheet report = Factory.GetWorkbook(task.ReportFilename).Worksheets["Report"];
            Assert.Equal(new object[] { 30.0, -0.5, 0.1, 0.5, 0.2, -0.9, null }, values(report, "B3", "A9", "B9", "A18", "B18", "A5", "B5"));
        }

        // The dashboard's AI request reaches the analysis stand-in at the program's server address,
        // and its narrative fills the AI Analysis sheet.
        [Fact]
        public void AIAnalysisAnswerFillsTheAnalysisSheet()
        {
            var result = WarehouseDashboardTask.RequestAIAnalysis(new WarehouseDashboardTask.AIAnalysisRequest
            {
                WarehouseDate = "12/11/2026",
                MarketStats = "Field | Median\n--------------\n% Chg | 0.8\nVolume | 1200\n",
                TodayMetrics = new Dictionary<string, double> { ["Breadth"] = 61.236, ["AvgChg"] = -0.5 },
                GroupBreakdowns = new Dictionary<string, string> { ["Sector"] = "Tech 12" },
            });

            IWorkbook wb = shipped("Warehouse Dashboard.xlsx");
            WarehouseDashboardTask.PopulateAIAnalysisSheet(wb, result.Value.Narrative);
            Assert.Equal("Market analysis for 12/11/2026. Fields reviewed: 2. AvgChg: -0.5. Breadth: 61.24. Groups reviewed: 1.",
                wb.Worksheets["AI Analysis"].Cells["A3"].Text);
        }

        // The dashboard converts the sample export, keeps the rows of its Last Date that have a
        // Sector and are not indexes, adds the calculated field and works out the statistics.
        [Fact]
        public void WarehouseDashboardFiltersTheWarehouseAndComputesItsStatistics()
        {
            var task = new WarehouseDashboardTask(shipped("Warehouse Dashboard.xlsx"));

            task.TaskStart(null);

            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            IWorksheet data = report.Worksheets["Data"];
            Assert.Equal(new[] { "Symb", "AAPL", "MSFT", "NVDA", "XOM", "CVX", "JPM", "KO", "PG", "" }, column(data, 0, 10));
            Assert.Equal(new[] { "1D Direction", "Up", "Down", "Up", "Down", "Down", "Up", "Flat", "Up" }, column(data, 9, 9));
            // % Pr Ch 1D sorted: -1.05 -0.6 -0.42 0 0.18 0.35 1.25 2.1
            Assert.Equal(new object[] { 0.09, 0.22625, 0.5, 0.375, -1.05, 2.1, 8.0 },
                values(report.Worksheets["Market Stats"], "B2", "C2", "D2", "E2", "G2", "H2", "I2"));
            Assert.Equal(new DateTime(2026, 12, 11), ExcelReportsHelper.GetCellDate(report.Names["ER_SETTING_WAREHOUSE_DATE"].RefersToRange));
        }

        // PELRATRA prices (stand-in database under the documents root): weekdays from first to
        // 12/11/2026, the close 100 plus the day of the month.
        void writePrices(string symbol, DateTime first)
        {
            string stockDb = Path.Combine(PathResolver.UserDocumentsRoot, "PELRATRA", "StockDb");
            Directory.CreateDirectory(stockDb);
            var lines = new List<string> { "Date,Open,High,Low,Close,Volume" };
            for (DateTime d = first; d <= new DateTime(2026, 12, 11); d = d.AddDays(1))
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                    lines.Add($"{d:yyyy-MM-dd},{d.Day},{d.Day + 1},{d.Day - 1},{100 + d.Day},1000");
            File.WriteAllLines(Path.Combine(stockDb, symbol + ".csv"), lines);
        }

        // A shipped %Gains template reading a warehouse file of these rows (numbers as numbers).
        IWorkbook gainsTemplate(string template, params string[][] warehouseRows)
        {
            IWorkbook warehouse = Factory.GetWorkbook();
            for (int r = 0; r < warehouseRows.Length; r++)
                for (int c = 0; c < warehouseRows[r].Length; c++)
                    warehouse.Worksheets[0].Cells[r, c].Value = double.TryParse(warehouseRows[r][c], NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : warehouseRows[r][c];
            string warehouseFile = Path.Combine(root, "warehouse.xlsx");
            warehouse.SaveAs(warehouseFile, FileFormat.OpenXMLWorkbook);
            IWorkbook workbook = shipped(template);
            workbook.Names["ER_SETTING_WAREHOUSEFILENAME"].RefersToRange.Value = warehouseFile;
            return workbook;
        }

        // The "Close" column dated the template's to-date comes before the warehouse columns; the
        // symbols whose prices do not cover the report dates go to Missing Data.
        static void assertGains(IWorkbook report, string kept, string missing, double close, string lastHeader, string title, string symb = "B3", string closeCell = "A4", string last = "D3")
        {
            Assert.Equal(new[] { "Symb", kept, "" }, column(report.Worksheets["Warehouse"], 0, 3));
            Assert.Equal(new[] { "Symb", missing, "" }, column(report.Worksheets["Missing Data"], 0, 3));
            Assert.Equal(new object[] { "Symb", kept, close, lastHeader }, values(report.Worksheets["%Gains"], symb, symb[0] + "4", closeCell, last));
            Assert.Equal(title, report.Worksheets["Dashboard"].Cells["A1"].Text);
        }

        [Fact]
        public void WarehouseReportFillsThePricesOfTheCoveredSymbols()
        {
            writePrices("WHA", new DateTime(2026, 11, 2));
            writePrices("WHB", new DateTime(2026, 12, 1));
            var task = new WarehouseReportTask(gainsTemplate("Warehouse Master.xlsx",
                new[] { "Symb", "Name", "ERG", "EPS Rk", "RS Rk", "Grp Rk", "A/D Letter Rank", "HGS Boxes", "% Pr Ch 1M" },
                new[] { "WHA", "Alpha", "3", "45", "85", "10", "B", "7", "12" }, new[] { "WHB", "Beta", "5", "1", "1", "1", "A", "1", "1" }));

            task.TaskStart(null);

            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            assertGains(report, "WHA", "WHB", 104, "ERG", "Summary of %Gain Reports (11/16/2026 - 12/4/2026)", "D3", "B4", "F3");
            // WHA's ERG 3 falls in the first bucket, with its % Chg from 116 on 11/16 to 104.
            Assert.Equal(new object[] { 1.0, Math.Round(104 / 116.0 - 1, 10), 0.0 }, values(report.Worksheets["ERG"], "C4", "D4", "C5"));
            Assert.Equal("ERG vs. %Gain (11/16/2026 to 12/4/2026)", report.Worksheets["ERG"].Shapes[0].Chart.ChartTitle.Text);
            // Each other field's sheet counts WHA in its bucket: EPS 45, RS 85, Grp 10, A/D B, HGS 7
            // (the Dashboard's HGS chart scaled to 1.5 times the highest count) and 1M 12.
            Assert.Equal(new object[] { 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.5 }, new[] { ("EPS Rk", "C6"), ("RS Rk", "C8"), ("Grp Rk", "C4"), ("A-D Rk", "B5"), ("HGS Boxes", "B11"), ("1M Change", "C7") }
                .Select(b => report.Worksheets[b.Item1].Cells[b.Item2].Value).Append(report.Worksheets["Dashboard"].Shapes[5].Chart.Axes[SpreadsheetGear.Charts.AxisType.Value, SpreadsheetGear.Charts.AxisGroup.Primary].MaximumScale));
        }

        // A warehouse file named relative to the reports folder, where the report is saved, is
        // read from there.
        [Fact]
        public void WarehouseReportReadsAWarehouseFileNamedRelativeToTheReportsFolder()
        {
            writePrices("WHA", new DateTime(2026, 11, 2));
            IWorkbook template = gainsTemplate("Warehouse Master.xlsx", new[] { "Symb", "Name", "ERG" }, new[] { "WHA", "Alpha", "3" });
            File.Move(Path.Combine(root, "warehouse.xlsx"), Path.Combine(PathResolver.UserReportsDir, "warehouse.xlsx"));
            template.Names["ER_SETTING_WAREHOUSEFILENAME"].RefersToRange.Value = "warehouse.xlsx";
            var task = new WarehouseReportTask(template);

            task.TaskStart(null);

            Assert.Equal(new[] { "Symb", "WHA", "" }, column(Factory.GetWorkbook(task.ReportFilename).Worksheets["Warehouse"], 0, 3));
        }

        // The look-forward report runs from the warehouse's Last Date (its stale and unsectored
        // rows left out) to the template's end date.
        [Fact]
        public void WarehouseReturnsRunFromTheWarehouseDate()
        {
            writePrices("WHC", new DateTime(2026, 11, 2));
            writePrices("WHF", new DateTime(2026, 12, 7));
            var task = new WarehouseReturnsTask(gainsTemplate("Warehouse Returns.xlsx",
                new[] { "Symb", "Name", "Last Date", "Sector", "Industry", "% Pr Ch 1D" }, new[] { "WHC", "C", "12/4/2026", "Tech", "Soft", "1.5" }, new[] { "WHD", "D", "12/3/2026", "Tech", "Soft", "1" },
                new[] { "WHE", "E", "12/4/2026", "", "", "1" }, new[] { "WHF", "F", "12/4/2026", "Energy", "Oil", "1" }));

            task.TaskStart(null);

            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            assertGains(report, "WHC", "WHF", 111, "Last Date", "Look Forward (12/4/2026 - 12/11/2026)", "D3", "B4", "F3");
            // The Bucket Definitions' sheet of the 1D change: below -2, -2 to 0, 0 to 2 and above 2,
            // WHC's 1.5 in the third, its % Chg from 104 on 12/4 to 111, charted in the Bars style.
            double chg = Math.Round(111 / 104.0 - 1, 10);
            Assert.Equal(new object[] { "< -2", "0-2", 0.0, 1.0, chg }, values(report.Worksheets["% Pr Ch 1D"], "C4", "C6", "D5", "D6", "E6"));
            Assert.Equal("% Pr Ch 1D vs. %Gain (12/4/2026 to 12/11/2026)", report.Worksheets["% Pr Ch 1D"].Shapes[0].Chart.ChartTitle.Text);
            // The Industry group sheet, shown first, and the Dashboard's link to the bucket sheet.
            Assert.Equal(new object[] { "Soft", 1.0, chg }, values(report.Worksheets["Industry"], "A4", "B4", "C4"));
            Assert.Equal("Industry", report.ActiveSheet.Name);
            Assert.Contains("➤ % Pr Ch 1D", report.Worksheets["Dashboard"].UsedRange.Cast<IRange>().Select(c => c.Text));
        }

        // A Last Date cell holding a date (a serial number shown as a date, as Excel saves a typed
        // date) gives the warehouse date as a text date does.
        [Fact]
        public void WarehouseReturnsReadADateCellAsTheDateItShows()
        {
            writePrices("WHC", new DateTime(2026, 11, 2));
            IWorkbook template = gainsTemplate("Warehouse Returns.xlsx",
                new[] { "Symb", "Name", "Last Date", "Sector", "Industry", "% Pr Ch 1D" }, new[] { "WHC", "C", "", "Tech", "Soft", "1.5" });
            IWorkbook warehouse = Factory.GetWorkbook(Path.Combine(root, "warehouse.xlsx"));
            warehouse.Worksheets[0].Cells["C2"].Value = new DateTime(2026, 12, 4);
            warehouse.Save();
            var task = new WarehouseReturnsTask(template);

            task.TaskStart(null);

            Assert.Equal("Look Forward (12/4/2026 - 12/11/2026)", Factory.GetWorkbook(task.ReportFilename).Worksheets["Dashboard"].Cells["A1"].Text);
        }

        // The PELRATRA export becomes a workbook, archived under the date most of its rows were
        // last updated.
        [Fact]
        public void WarehouseConvertArchivesTheExportUnderItsLastDate()
        {
            IWorkbook template = shipped("PELRATRA Warehouse Convert.xlsx");
            template.Names["ER_SETTING_WAREHOUSE_FILENAME"].RefersToRange.Value = Path.Combine(PathResolver.UserDocumentsRoot, "Warehouse", "Warehouse Sample.html");
            var task = new ExcelPELRATRAWarehouseConvertTask(template);

            task.TaskStart(null);

            Assert.Equal(Path.Combine(PathResolver.UserReportsDir, "Warehouse Archive", "Warehouse 2026-12-11.xlsx"), task.ReportFilename);
            var rows = ExcelReportsHelper.GetDataTableFromFile(task.ReportFilename).Rows.Cast<System.Data.DataRow>().ToList();
            Assert.Equal(new object[] { 11, "AAPL", "SPX", 6.1 }, new object[] { rows.Count, rows[0]["Symb"], rows[10]["Symb"], rows[0]["% Pr Ch 1M"] });
            Assert.True(File.Exists(Path.Combine(PathResolver.UserReportsDir, "Warehouse Warehouse Sample.xlsx")));
        }

        // The indexes task converts the export, snapshots its symbols' PELRATRA prices and builds
        // one equal-weight index a group field (100 on the first date), newest date first; the
        // options performance report is its template's Report sheet.
        [Fact]
        public void WarehouseIndexesBuildAnIndexPerGroupAndOptionsPerformanceSavesItsReport()
        {
            writePrices("WIA", new DateTime(2026, 12, 1));
            writePrices("WIB", new DateTime(2026, 12, 1));
            string html = Path.Combine(root, "wh.html");
            File.WriteAllText(html, "<table><tr><th>Symb</th><th>Name</th><th>Sector</th><th>Industry</th><th>Major Industry</th><th>SIC</th></tr>" +
                "<tr><td>WIA</td><td>A</td><td>Tech</td><td>Soft</td><td>Computers</td><td>7372</td></tr><tr><td>WIB</td><td>B</td><td>Tech</td><td>Soft</td><td>Computers</td><td>7372</td></tr></table>");
            IWorkbook template = shipped("PELRATRA Warehouse Indexes.xlsx");
            template.Names["ER_SETTING_WAREHOUSE_FILENAME"].RefersToRange.Value = html;
            var task = new ExcelPELRATRAWarehouseIndexesTask(template);

            task.TaskStart(null);

            IWorkbook index = Factory.GetWorkbook(Path.Combine(PathResolver.UserReportsDir, "Warehouse Indexes Sector.xlsx"));
            Assert.Equal(new object[] { "Tech", Math.Round(100 * 111 / 101.0, 10), 100.0 }, values(index.Worksheets["Values"], "A4", "B4", "J4"));
            Assert.Equal(new DateTime(2026, 12, 11), ExcelReportsHelper.GetCellDate(index.Worksheets["Values"].Cells["B3"]));
            Assert.Equal(new[] { "Tech", "WIA", "WIB" }, new[] { "A4", "B4", "C4" }.Select(a => index.Worksheets["Components"].Cells[a].Text));
            Assert.DoesNotContain("List not created", column(Factory.GetWorkbook(task.ReportFilename).Worksheets["Completed"], 1, 7));

            var options = new ExcelOptionsPerformanceTask(shipped("Options Performance.xlsx"));
            options.TaskStart(null);
            Assert.Equal("Options Performance", Factory.GetWorkbook(options.ReportFilename).Worksheets["Report"].Cells["A1"].Text);
        }

        static IEnumerable<Control> controls(Control c) => c.Controls.Cast<Control>().SelectMany(x => controls(x).Prepend(x));

        static void pump(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); i++) { Application.DoEvents(); Thread.Sleep(25); }
        }

        // The Warehouse Dashboard run from the Excel Templates page opens in the Reports Viewer; its
        // AI Analysis button asks the analysis stand-in at the program's server address, fills the
        // analysis sheet and counts one AI use, until the free uses are spent.
        [Fact]
        public void DashboardRunFromTheTemplatesPageOpensInTheViewerAndItsAIButtonAsksWhileFreeUsesLast()
        {
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var form = new JalveVelForm();
            form.FormClosing += (s, e) =>
            {
                foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages)
                    tab.Controls.Clear();
            };
            try
            {
                form.Show();
                var page = ExcelTemplatesUserControl.Instance;
                // The page is one for the process: its library is read again from this test's folders.
                ExcelTemplateLibrary.Instance.LoadLibraryFromFiles();
                string templates = PathResolver.SystemExcelTemplatesDir;
                controls(page).OfType<ExcelTemplatePicker>().Single().SetSelectedTemplate(
                    Path.Combine(templates, "Warehouse.category.xml"), Path.Combine(templates, "Warehouse Dashboard.xlsx"));
                // The sample export's 8 sectored stocks count as the full universe.
                controls(page).OfType<SpreadsheetGear.Windows.Forms.WorkbookView>().Single().ActiveWorkbook.Names["ER_SETTING_AI_MIN_SECTORED_COUNT"].RefersToRange.Value = 8;
                Application.RaiseIdle(EventArgs.Empty);
                page.Ribbon.Items.OfType<BarButtonItem>().Single(i => i.Name == "btnRun").PerformClick();
                pump(() => !TaskProgress.Instance.IsRunningTask);

                var viewer = ReportsViewerImpl.GetConfiguredReportsViewer().GetActiveWorkbookViewer();
                Assert.StartsWith(Path.Combine(PathResolver.UserReportsDir, "Warehouse Dashboard "), viewer.Workbook.FullName);
                Action clickAI = () => controls(viewer.WorkbookView).OfType<Button>().Single(b => b.Text == "AI Analysis").PerformClick();
                clickAI();
                pump(() => AITemplateUsageTracker.GetUsageCount() == 1);
                Assert.StartsWith("Market analysis for 2026-12-11. Fields reviewed:", viewer.Workbook.Worksheets["AI Analysis"].Cells["A3"].Text);
                // Its screens, one a field of the statistics (at or above the median), each a sheet
                // of the stocks they pick: 1.25, 2.1, 0.35 and 0.18 of the eight 1D changes.
                IWorksheet screen = viewer.Workbook.Worksheets["AI- Above Median % Pr Ch 1D"];
                Assert.Equal(new[] { "4 of 8 stocks", "AAPL", "NVDA", "JPM", "PG", "" }, new[] { "A3", "A6", "A7", "A8", "A9", "A10" }.Select(c => screen.Cells[c].Text));
                // The analysis sheet lists the screens, each a link to its sheet.
                Assert.Contains("➤ Above Median % Pr Ch 1D", column(viewer.Workbook.Worksheets["AI Analysis"], 0, 20));

                // Without a subscription the free uses run out: a new request asks for one instead.
                IRange paragraph = viewer.Workbook.Worksheets["AI Analysis"].Cells["A3"];
                paragraph.Value = null;
                viewer.Workbook.Worksheets["Dashboard"].Select();
                Application.DoEvents();
                for (int i = 1; i < AITemplateUsageTracker.MaxFreeUses; i++) AITemplateUsageTracker.IncrementAsync().Wait();
                int asked = 0;
                EventHandler close = (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<Licensing.PremiumDataSubscriptionRequiredForm>().FirstOrDefault();
                    if (dialog != null) { asked++; dialog.Close(); }
                };
                Application.Idle += close;
                try
                {
                    clickAI();
                }
                finally
                {
                    Application.Idle -= close;
                }
                Assert.Equal(1, asked);
                Assert.Null(paragraph.Value);
                Assert.Equal(AITemplateUsageTracker.MaxFreeUses, AITemplateUsageTracker.GetUsageCount());
            }
            finally
            {
                form.Close();
            }
        }
    }
}

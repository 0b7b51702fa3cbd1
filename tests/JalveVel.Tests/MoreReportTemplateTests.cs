using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Licensing;
using JalveVel.Reports;
using SpreadsheetGear;
using Xunit;

namespace JalveVel.Tests
{
    // More report templates of the Excel Templates page, run on the shipped template over bars the
    // test writes.
    public class MoreReportTemplateTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelMoreReports-" + Guid.NewGuid().ToString("N"));

        public MoreReportTemplateTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            Licenser.License = new LicensePermanentFull();
            _ = typeof(VALLATRO.CLOSE);
        }

        public void Dispose()
        {
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        SymbolList listWithBars(Dictionary<string, double[]> closes) =>
            ReportTaskTests.withBars(new InMemorySymbolList(closes.Keys.Select(s => new SymbolInfo(s, s)).ToList(), null), closes);

        IWorkbook template(string file) => ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, file));

        // Each variant the page runs with the last-bar task has its own template of its type.
        [Fact]
        public void LastBarEventsVariantsEachRunTheirOwnTemplate()
        {
            var list = listWithBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 } });
            var types = new[] { EdgeXcelTemplateType.LastBarEventsV2, EdgeXcelTemplateType.LastBarEventsTrimmedScript, EdgeXcelTemplateType.LastBarEventsV2TrimmedScript,
                EdgeXcelTemplateType.LastBarEventsV2Extreme, EdgeXcelTemplateType.LastBarEventsV3, EdgeXcelTemplateType.LastBarEventsV3Extreme, EdgeXcelTemplateType.LastBarEventsV3PctB,
                EdgeXcelTemplateType.LastBarEventsV3PctBSkew, EdgeXcelTemplateType.LastBarEventsV3PctBMRGLSMA, EdgeXcelTemplateType.LastBarEventsV3PctBMRPctCOLSME,
                EdgeXcelTemplateType.LastBarEventsV3PctBMRGLQC, EdgeXcelTemplateType.LastBarEventsCompactDailyMinGLS, EdgeXcelTemplateType.StanEqLongProbabilityTemplate,
                EdgeXcelTemplateType.LastBarEventsCompactMinGLS, EdgeXcelTemplateType.LastBarEventsCompactAutoScriptSelector,
                EdgeXcelTemplateType.LastBarEventsCompactDailyAutoScriptSelector, EdgeXcelTemplateType.DashboardMultiScriptComboTemplate };
            foreach (var type in types)
            {
                IWorkbook workbook = template(type + ".xlsx");
                Assert.Equal(type, ExcelReportsHelper.GetTemplateType(workbook));
                var task = new ExcelLastBarEventsTask(workbook) { SymbolList = list, InputReportDate = new DateTime(2024, 1, 5) };
                task.TaskStart(null);
                IWorksheet values = Factory.GetWorkbook(task.ReportFilename).Worksheets["Values"];
                // 01-05 is the fifth bar: close 15, MA(3) of 12, 13, 15.
                Assert.Equal(new object[] { "AAA", 15.0, 40 / 3.0 }, new[] { "A4", "B4", "C4" }.Select(a => values.Cells[a].Value), new RoundedObjects());
            }
        }

        // One simulation a symbol and hold period: its average profit % under the period's label.
        [Fact]
        public void PricePredictorGivesTheAverageProfitOfEachHoldPeriod()
        {
            var list = listWithBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 15, 16, 20, 18 } });
            IWorkbook workbook = template("Price Predictor.xlsx");
            workbook.Names["ER_SETTING_FROM"].RefersToRange.Value = workbook.DateTimeToNumber(new DateTime(2024, 1, 1));
            workbook.Names["ER_SETTING_TO"].RefersToRange.Value = workbook.DateTimeToNumber(new DateTime(2024, 1, 10));
            workbook.Names["ER_SETTING_SCRIPT"].RefersToRange.Value = "ScanTestRise";
            workbook.Names["ER_SETTING_HOLD_FROM"].RefersToRange.Value = 1;
            workbook.Names["ER_SETTING_HOLD_TO"].RefersToRange.Value = 2;
            workbook.Names["ER_SETTING_HOLD_INCREMENT"].RefersToRange.Value = 1;
            var task = new ExcelPricePredictorTask(workbook) { SymbolList = list, inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);
            IWorksheet returns = Factory.GetWorkbook(task.ReportFilename).Worksheets["% Returns"];
            // Rises close 01-02, 01-04, 01-05, 01-08, 01-09; each buys the next open and sells the open
            // hold + 1 bars on, or the last close 18: 10>15, 15>20, 16>18, 20>18, 18>18 (hold 1) and
            // 10>16, 15>18, 16>18, 20>18, 18>18 (hold 2).
            Assert.Equal(new object[] { "AAA", 1.0, 2.0, (0.5 + 1 / 3.0 + 0.125 - 0.1) / 5, (0.6 + 0.2 + 0.125 - 0.1) / 5 },
                new[] { "A4", "C2", "D2", "C4", "D4" }.Select(c => returns.Cells[c].Value), new RoundedObjects());
        }

        // One column a combination of the script's parameter values: the symbols with an event on
        // the first date of the four days up to the report date.
        [Fact]
        public void ScriptParamComboMarksTheSymbolsOfEachCombination()
        {
            var list = listWithBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 }, ["BBB"] = new double[] { 20, 21, 22, 18, 17, 13 } });
            IWorkbook workbook = template("Script Param Combo.xlsx");
            workbook.Worksheets["Script"].Cells["B1:B4"].Value = new object[,] { { "ComboTestAbove" }, { "12,15" }, { "1" }, { "2" } };
            var task = new ExcelScriptParamComboTask(workbook) { SymbolList = list, inclusionSymbols = new HashSet<string> { "AAA", "BBB" }, InputReportDate = new DateTime(2024, 1, 8) };
            task.TaskStart(null);
            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            // AAA's last close 16 less 4, 6, 8 and 10 %; each combination's parameters over its column;
            // an event where the script is true: above 14 only BBB on 01-04 (marked) and 01-05, AAA on 01-05 and 01-08.
            Assert.Equal(new object[] { "AAA", "2024-01-08", "15.36", "15.04", "14.72", "14.40", "(12,1,2)", "(15,1,2)", "", "True" },
                new[] { "A4", "B4", "C4", "D4", "E4", "F4", "G3", "H3", "H4", "H5" }.Select(c => report.Worksheets["Setups"].Cells[c].Text));
            Assert.Equal(new[] { "ComboTestAbove", "4" }, new[] { "A5", "B5" }.Select(c => report.Worksheets["Stocks Per Setup"].Cells[c].Text));
        }

        // Group history: a 1 under each date whose dated list holds the symbol, the latest date
        // first. Simulation indexes: each simulation's cumulative return by date, and SPY's.
        [Fact]
        public void GroupHistoryAndSimulationIndexesReadTheirFolders()
        {
            string lists = Directory.CreateDirectory(Path.Combine(root, "lists")).FullName;
            File.WriteAllLines(Path.Combine(lists, "20240105 Top.txt"), new[] { "AAA", "BBB" });
            File.WriteAllLines(Path.Combine(lists, "Top_01_08_24.txt"), new[] { "BBB", "CCC" });
            IWorkbook workbook = template("Group History Analysis.xlsx");
            workbook.Names["ER_SETTING_GROUPLISTS_FOLDER"].RefersToRange.Value = lists;
            var task = new ExcelGroupHistoryAnalysisTask(workbook);
            task.TaskStart(null);
            IWorksheet values = Factory.GetWorkbook(task.ReportFilename).Worksheets["Values"];
            Assert.Equal("Symbol,2024-01-08,2024-01-05|BBB,1,1|CCC,1,0|AAA,0,1", rows(values, 2, 6));

            string sims = Directory.CreateDirectory(Path.Combine(root, "sims")).FullName;
            IWorkbook sim = Factory.GetWorkbook();
            IWorksheet equity = sim.Worksheets[0];
            equity.Name = "Daily Equity Data";
            equity.Cells["A1:B3"].Value = new object[,] { { "Date", "Return" }, { sim.DateTimeToNumber(new DateTime(2024, 1, 2)), 0.01 }, { sim.DateTimeToNumber(new DateTime(2024, 1, 3)), 0.03 } };
            equity.Names.Add("ER_DATE_COL", "='Daily Equity Data'!$A$2");
            equity.Names.Add("COL_CUMULATIVE_RETURN_PCT", "='Daily Equity Data'!$B$1");
            equity.Names.Add("ER_DATA", "='Daily Equity Data'!$A$2:$B$3");
            sim.SaveAs(Path.Combine(sims, "Rise.xlsx"), FileFormat.OpenXMLWorkbook);
            File.WriteAllLines(Path.Combine(sims, "..", "SPY.csv"), new[] { "Date,Open,High,Low,Close,Volume", "2024-01-02,10,10,10,10,1", "2024-01-03,11,11,11,11,1" });
            var spy = new JalveVel.Edge.DataProviders.ASCIIFilesPriceDataProvider { Name = "SPY Files", RootFolder = root, IsDefault = true };
            workbook = template("Extract Simulation Indexes.xlsx");
            workbook.Names["ER_SETTING_FOLDERNAME"].RefersToRange.Value = sims;
            var extract = new ExcelExtractSimulationIndexesTask(workbook);
            JalveVel.Edge.DataProviders.Providers.Instance.Definitions.Insert(0, spy);
            try { extract.TaskStart(null); }
            finally { JalveVel.Edge.DataProviders.Providers.Instance.Definitions.Remove(spy); }
            // SPY's summed daily change: 0 on the first day, +10% on the second.
            Assert.Equal("Symbol,2024-01-02,2024-01-03|IdxRise,1.00%,3.00%|idxSPYDaily%,0.00%,10.00%", rows(Factory.GetWorkbook(extract.ReportFilename).Worksheets["Values"], 2, 5));
        }

        // The share of trades of each hold period whose best move reached each threshold.
        [Fact]
        public void ProbabilityOfTouchingCountsTheTradesReachingEachThreshold()
        {
            var list = listWithBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 15, 16, 20, 18 } });
            IWorkbook workbook = template("Probability Of Touching Or Bouncing.xlsx");
            var settings = new Dictionary<string, object> { ["SYMBOL"] = "aaa", ["SCRIPT"] = "ScanTestRise", ["FROM"] = workbook.DateTimeToNumber(new DateTime(2024, 1, 1)),
                ["TO"] = workbook.DateTimeToNumber(new DateTime(2024, 1, 10)), ["GRANULARITY"] = 0.1, ["HOLD_FROM"] = 1, ["HOLD_TO"] = 2, ["HOLD_INCREMENT"] = 1 };
            foreach (var s in settings)
                workbook.Names["ER_SETTING_" + s.Key].RefersToRange.Value = s.Value;
            var task = new ExcelPOTBOTTask(workbook) { SymbolList = list };
            task.TaskStart(null);
            IWorksheet pot = Factory.GetWorkbook(task.ReportFilename).Worksheets["POT"];
            // Hold 1: the rises of 01-02, 01-04 and 01-05 buy the next open (10, 15, 16) and run three
            // bars; best moves to 15 (+50%), 20 (+33%), 21 (+31%); worst to 9 (-10%), 14, 15.
            Assert.Equal("Trades,3|Hold Period,3|0.00%,100.00%|10.00%,100.00%|20.00%,100.00%|30.00%,100.00%|40.00%,33.33%|50.00%,33.33%|60.00%,0.00%|-10.00%,33.33%",
                string.Join("|", Enumerable.Range(3, 10).Select(r => pot.Cells[r, 0].Text + "," + pot.Cells[r, 1].Text)));
        }

        // Good, Bad, Ugly v2 runs its last-bar task on the page's symbol list, then buckets the ERF_2
        // column (the 3-bar change: .3636, -.1905, .2) by 0.01 within 3 standard deviations (.2324,
        // so .69).
        [Fact]
        public void GoodBadUglyBucketsTheLastBarValuesOfTheList()
        {
            var list = listWithBars(new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 12, 13, 15, 16 }, ["BBB"] = new double[] { 20, 21, 22, 18, 17, 30 }, ["CCC"] = new double[] { 5, 5, 5, 6, 6, 6 } });
            var task = new ExcelGoodBadUglyV2Task(template("Good Bad Ugly V2.xlsx")) { SymbolList = list, ReportDate = new DateTime(2024, 1, 5) };
            task.TaskStart(null);
            IWorksheet histogram = Factory.GetWorkbook(task.ReportFilename).Worksheets["Histogram Data"];
            Assert.Equal(new object[] { "<= -0.69", -0.68, -0.67 }, new[] { "B1", "C2", "D2" }.Select(c => histogram.Cells[c].Value), new RoundedObjects());
            Assert.Equal(3.0, histogram.Cells[2, 1, 2, 5000].Cast<IRange>().Sum(c => c.Value as double? ?? 0));
        }

        // Every value within the threshold has its bucket: just below zero ([-.01, 0)) and just
        // under the threshold ((.68, .69]).
        [Fact]
        public void GoodBadUglyBucketsValuesNextToZeroAndTheThreshold()
        {
            var buckets = ExcelGoodBadUglyCommon.CreateBucketizerRange(0.01, 0.69);
            Assert.Equal(new object[] { 0.0, -0.68, 0.69 }, new[] { -0.005, -0.685, 0.685 }.Select(v => (object)buckets.AddToBucket(v)?.UpperBound), new RoundedObjects());
        }

        // An event where the close is above N + LO - HI (an output of no name, as `Above : C > N;`).
        public class ComboTestAbove : JalveVel.Edge.Scripting.FormulaBase
        {
            public double N, LO, HI;
            public ComboTestAbove() { AddParam("N", "12", "0", "1000"); AddParam("LO", "0", "0", "1000"); AddParam("HI", "0", "0", "1000"); }
            public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
            {
                DataProvider = DP;
                return new JalveVel.Edge.Scripting.FormulaPackage(new[] { C > N + LO - HI }, "");
            }
        }

        // Two rising closes and one falling: each day from the 20th bar of the last year, %B(20, 2)
        // of a straight rise is (9.5 + 2sd) / 4sd, sd = sqrt(399 / 12), so .912 (90-100) and of a
        // fall .088 (0-10): two thirds above .5.
        [Fact]
        public void CreatePctBBucketsCountsTheListEachDayByBollingerPctB()
        {
            // 300 weekdays up to today, the report covering the last year of them.
            var days = Enumerable.Range(0, 420).Select(d => DateTime.Today.AddDays(d - 419)).Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).Reverse().Take(300).Reverse().ToList();
            var list = new InMemorySymbolList(new[] { "AAA", "BBB", "CCC" }.Select(x => new SymbolInfo(x, x)).ToList(), null);
            Directory.CreateDirectory(Path.GetDirectoryName(list.CacheFilename));
            File.WriteAllLines(list.CacheFilename, new[] { ("AAA", 10, 1), ("BBB", 50, 1), ("CCC", 500, -1) }.SelectMany(x => new[] { "#Symbol=" + x.Item1 + "," + x.Item1 }
                .Concat(days.Select((d, i) => $"{x.Item1},{d:yyyy-MM-dd},{x.Item2 + x.Item3 * i},{x.Item2 + x.Item3 * i + 1},{x.Item2 + x.Item3 * i - 1},{x.Item2 + x.Item3 * i},1000"))));
            var task = new CreatePctBBucketsReportTask(template("Create PctB Buckets Report.xlsx")) { SymbolList = list };
            task.TaskStart(null);
            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            IWorksheet buckets = report.Worksheets["%B Buckets"];
            // The last day with bars (the run's end, today, may have none).
            int last = Enumerable.Range(1, report.Names["BUCKETS_DATA"].RefersToRange.RowCount).Last(r => (double)buckets.Cells[r, 13].Value > 0);
            Assert.Equal(new object[] { 3.0, 1 / 3.0, 2 / 3.0, 1 / 3.0, 2 / 3.0 }, new[] { 13, 2, 11, 14, 15 }.Select(c => buckets.Cells[last, c].Value), new RoundedObjects());
            Assert.Equal(new object[] { 2.0, -1.0 }, new[] { 15, 16 }.Select(c => report.Worksheets["Point Score"].Cells[last, c].Value), new RoundedObjects());
        }

        // The same rising and falling closes over 30 bars: on the last day AAA and BBB stay in the
        // .9-1 bucket (10) and CCC in 0-.1 (1), so ten stays at ten twice and one at one once.
        [Fact]
        public void PctBMigrationCountsEachDaysMovesBetweenBuckets()
        {
            var closes = new Dictionary<string, double[]> { ["AAA"] = new double[30], ["BBB"] = new double[30], ["CCC"] = new double[30] };
            for (int i = 0; i < 30; i++)
                (closes["AAA"][i], closes["BBB"][i], closes["CCC"][i]) = (10 + i, 50 + i, 500 - i);
            IWorkbook workbook = template("PctB Migration.xlsx");
            Assert.Equal(EdgeXcelTemplateType.PctBMigration, ExcelReportsHelper.GetTemplateType(workbook));
            var task = new ExcelPctBMigrationTask(workbook) { SymbolList = listWithBars(closes), inclusionSymbols = new HashSet<string>(closes.Keys), InputReportDate = new DateTime(2024, 2, 9) };
            task.TaskStart(null);
            IWorkbook report = Factory.GetWorkbook(task.ReportFilename);
            IRange last = report.Worksheets["%B Buckets"].Names["ER_DATA"].RefersToRange;
            Assert.Equal(new object[] { 0.0, 1.0, 2.0, 3.0, 1.0, 2.0 }, new[] { 1, 2, 11, 13, 14, 15 }.Select(c => last[last.RowCount - 1, c].Value), new RoundedObjects());
            IWorksheet count = report.Worksheets["MigrationSummaryCount"];
            Assert.Equal(new object[] { 2.0, 1.0, 3.0 }, new[] { "M45", "D36", "O47" }.Select(a => count.Cells[a].Value), new RoundedObjects());
        }

        // A template whose sample rows hold values: each report row keeps the date and counts
        // written to it, only the sample cells' formats are pasted over them.
        [Fact]
        public void PctBMigrationRowsKeepTheirOwnDatesAndCountsOverTheTemplatesSampleValues()
        {
            var closes = new Dictionary<string, double[]> { ["AAA"] = new double[30], ["BBB"] = new double[30], ["CCC"] = new double[30] };
            for (int i = 0; i < 30; i++)
                (closes["AAA"][i], closes["BBB"][i], closes["CCC"][i]) = (10 + i, 50 + i, 500 - i);
            IWorkbook workbook = template("PctB Migration.xlsx");
            foreach (string sheet in new[] { "%B Buckets", "Inflow Outflow Buckets" })
                workbook.Worksheets[sheet].Cells["A2:M2"].Value = 7;
            var task = new ExcelPctBMigrationTask(workbook) { SymbolList = listWithBars(closes), inclusionSymbols = new HashSet<string>(closes.Keys), InputReportDate = new DateTime(2024, 2, 9) };
            task.TaskStart(null);
            IRange last = Factory.GetWorkbook(task.ReportFilename).Worksheets["%B Buckets"].Names["ER_DATA"].RefersToRange;
            Assert.Equal(new object[] { "2024-02-09", "0", "1", "2" }, new[] { 0, 1, 2, 11 }.Select(c => last[last.RowCount - 1, c].Text));
        }

        // The dashboard's AI Analysis saves its screens as hidden sheets, reached by the analysis
        // sheet's links: one clicked in the Reports Viewer shows its sheet at A1, with its tab.
        [Fact]
        public void ALinkClickedInAReportShowsTheSheetItNames()
        {
            IWorkbook workbook = template("Warehouse Dashboard.xlsx");
            // The sample export's 8 sectored stocks count as the full universe.
            workbook.Names["ER_SETTING_AI_MIN_SECTORED_COUNT"].RefersToRange.Value = 8;
            var task = new WarehouseDashboardTask(workbook);
            task.TaskStart(null);
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var form = ChartWindowTests.openMainWindow(1);
            try
            {
                var view = ((JalveVel.UI.WorkbookViewerUserControl)JalveVel.Controls.ReportsViewerUserControl.Instance.AddDocument(task.ReportFilename)).WorkbookView;
                ChartWindowTests.descendants(view).OfType<Button>().Single(b => b.Text == "AI Analysis").PerformClick();
                for (var until = DateTime.Now.AddSeconds(30); AITemplateUsageTracker.GetUsageCount() == 0 && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                IRange link = view.ActiveWorksheet.UsedRange.Cast<IRange>().Single(c => c.Text == "\u27a4 Above Median % Pr Ch 1D");
                link.Select();
                Application.DoEvents();
                // A click on it: the cell's first point in view, on the view's drawn grid.
                var canvas = ChartWindowTests.descendants(view).Single(c => c.GetType().Name == "GridCanvas");
                var at = Enumerable.Range(0, 200 * 100).Select(i => new System.Drawing.Point(i % 200 * 5, i / 200 * 5)).First(p => view.LocationToRange(p)?.Address == link.Address);
                at = canvas.PointToClient(view.PointToScreen(at));
                foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                    EditorLayoutFormTests.mouse(canvas, m, MouseButtons.Left, at.X, at.Y);

                Assert.Equal(new[] { "AI- Above Median % Pr Ch 1D", "$A$1" }, new[] { view.ActiveWorksheet.Name, view.ActiveCell.Address });
                Assert.Equal("AI- Above Median % Pr Ch 1D", ChartWindowTests.descendants(view).OfType<ToolStrip>().Single().Items
                    .OfType<ToolStripButton>().Single(b => b.Checked).Text);
            }
            finally
            {
                form.Close();
            }
        }

        // The batch's results over AAA's rises from 2024-01-01 to 01-12, in folder out.
        string batch()
        {
            IWorkbook batch = template("TradeSimulationBatch.xlsx");
            SimulationTemplateTests.set(batch, "ER_SETTING_FILE", SimulationTemplateTests.config(root), "ER_SETTING_FOLDER", Path.Combine(root, "out"), "ER_SETTING_OVERRIDEDATES", 1,
                "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 12), "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
            var task = new TSBatchTask(batch) { SymbolList = listWithBars(rises), inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);
            return task.ReportFilename;
        }

        // The walk forward's report over AAA's rises from 2024-01-01 to 01-10, one week in sample
        // and 3 days out, in folder wf, with these Monte Carlo settings.
        string walkForward(params object[] monteCarlo)
        {
            IWorkbook wf = template("Walk Forward Test.xlsx");
            SimulationTemplateTests.set(wf, "ER_SETTING_FILE", SimulationTemplateTests.config(root), "ER_SETTING_FOLDER", Path.Combine(root, "wf"), "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 10),
                "ER_SETTING_INSAMPLE_LENGTH", 1, "ER_SETTING_INSAMPLE_DWMY", "W", "ER_SETTING_OUTSAMPLE_LENGTH", 3, "ER_SETTING_OUTSAMPLE_DWMY", "D");
            SimulationTemplateTests.set(wf, monteCarlo);
            var task = new WalkForwardTestTask(wf) { SymbolList = listWithBars(rises), inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);
            return task.ReportFilename;
        }

        static readonly Dictionary<string, double[]> rises = new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 11, 13, 12, 14, 13, 15 } };

        // In the viewer, the report's sheet at the cell: Open Linked Document on the main window's
        // ribbon, enabled, opens the workbook the viewer then shows.
        static string openLinked(string report, string sheet, string cell)
        {
            var viewer = (JalveVel.UI.WorkbookViewerUserControl)JalveVel.Controls.ReportsViewerUserControl.Instance.AddDocument(report);
            viewer.Workbook.Worksheets[sheet].Select();
            viewer.Workbook.Worksheets[sheet].Cells[cell].Select();
            Application.DoEvents();
            var open = ChartWindowTests.ribbonItem("Open Linked Document");
            Assert.True(open.Enabled);
            open.PerformClick();
            return JalveVel.Controls.ReportsViewerUserControl.Instance.GetActiveWorkbookViewer().Workbook.FullName;
        }

        static List<DevExpress.XtraBars.Docking2010.Views.BaseDocument> documents() =>
            JalveVel.Controls.ReportsViewerUserControl.Instance.TabbedView.Documents.Cast<DevExpress.XtraBars.Docking2010.Views.BaseDocument>().ToList();

        // Closes the viewer's documents opened since, unsaved: the multi-factor and walk forward
        // behaviours refill their tag combinations on opening.
        static void closeDocuments(List<DevExpress.XtraBars.Docking2010.Views.BaseDocument> before)
        {
            foreach (var document in documents().Except(before))
            {
                ((JalveVel.UI.WorkbookViewerUserControl)document.Control).Workbook.IsModified = false;
                JalveVel.Controls.ReportsViewerUserControl.Instance.TabbedView.Close(document);
            }
        }

        // Multi-Factor picked on the Excel Templates page and run on the page's copy of it, as its
        // behaviour leaves it, then the Monte Carlo Batch on its summary: the Tag Combo 1 row of each
        // summary opens its Monte Carlo workbook.
        [Fact]
        public void TheMultiFactorAndMonteCarloBatchSummariesOpenTheirRowsMonteCarloWorkbook()
        {
            string simulation = Factory.GetWorkbook(batch()).Worksheets["Summary"].Cells["P6"].Hyperlinks[0].Address;
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var form = ChartWindowTests.openMainWindow(0);
            var before = documents();
            try
            {
                var page = JalveVel.UI.ExcelTemplatesUserControl.Instance;
                ReportTaskTests.pump(() => ReportTaskTests.field<ProgressBar>(page, "_loadingBar") == null);
                ExcelTemplateLibrary.Instance.PrepareUserConfig();
                ExcelTemplateLibrary.Instance.LoadLibraryFromTemplates(ExcelTemplateLibrary.GetAllTemplates());
                ReportTaskTests.field<JalveVel.Controls.ExcelTemplatePicker>(page, "excelTemplatePicker1").SetSelectedTemplate(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Reports.category.xml"),
                    Path.Combine(PathResolver.SystemExcelTemplatesDir, "MultiFactorAnalysis.xlsx"));
                var stream = new MemoryStream();
                ReportTaskTests.field<JalveVel.Controls.TemplateView>(page, "templateView1").workbookView1.ActiveWorkbook.SaveToStream(stream, FileFormat.XLSX);
                IWorkbook mf = Factory.GetWorkbookSet().Workbooks.OpenFromStream(stream);
                SimulationTemplateTests.set(mf, "ER_SETTING_TRADELIST_FILES", $"\"{simulation}\" ", "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
                var mfTask = new MFTask(mf) { SymbolList = listWithBars(rises) };
                mfTask.TaskStart(null);

                IWorkbook mcBatch = template("Monte Carlo Batch.xlsx");
                SimulationTemplateTests.set(mcBatch, "ER_SETTING_TRADELIST_FILES", $"\"{mfTask.ReportFilename}\" ", "ER_SETTING_FOLDER", Path.Combine(root, "mcb"), "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
                var batchTask = new MCBatchTask(mcBatch);
                batchTask.TaskStart(null);
                form.SetSelectedTabPageIndex(1);
                foreach (var (report, cell) in new[] { (mfTask.ReportFilename, "S7"), (batchTask.ReportFilename, "U5") })
                    Assert.Equal(Factory.GetWorkbook(report).Worksheets["Summary"].Cells[cell].Hyperlinks[0].Address, openLinked(report, "Summary", cell));
            }
            finally
            {
                closeDocuments(before);
                form.Close();
            }
        }

        // One walk forward window (01-01..01-07 in sample): its multi-factor row opens the Monte Carlo
        // workbook the window's in-sample multi-factor summary, the first written, links to.
        [Fact]
        public void TheWalkForwardSummarysMultiFactorRowOpensItsMonteCarloWorkbook()
        {
            string report = walkForward("ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var form = ChartWindowTests.openMainWindow(1);
            var before = documents();
            try
            {
                string mf = Directory.GetFiles(root, "MultiFactorSummary*.xlsx", SearchOption.AllDirectories).OrderBy(File.GetLastWriteTimeUtc).First();
                Assert.Equal(Factory.GetWorkbook(mf).Worksheets["Summary"].Cells["S7"].Hyperlinks[0].Address, openLinked(report, "MultiFactorSummary", "T5"));
            }
            finally
            {
                closeDocuments(before);
                form.Close();
            }
        }

        // With Monte Carlo off (no trades per simulation) the walk forward runs to its summary, and
        // its multi-factor row, without a Monte Carlo workbook, has no link.
        [Fact]
        public void AWalkForwardWithMonteCarloOffWritesItsMultiFactorRowWithoutALink()
        {
            IWorksheet mf = Factory.GetWorkbook(walkForward("ER_SETTING_MC_TRADESPERSIMULATION", 0)).Worksheets["MultiFactorSummary"];
            Assert.Equal("0,1,2024-01-01,2024-01-07", string.Join(",", mf.Cells["A4:D4"].Cast<IRange>().Select(c => c.Text)));
            Assert.Equal(0, mf.UsedRange.Hyperlinks.Count);
        }

        // Picked on the Excel Templates page, the Monte Carlo Batch, Walk Forward and Multi-Factor
        // templates open on Template Info with their behaviours' buttons; Multi-Factor's File(s),
        // its dialog answered, fills the trade simulation files.
        [Fact]
        public void TheMultiFactorMonteCarloBatchAndWalkForwardTemplatesShowTheirChooseButtons()
        {
            string simulation = Path.Combine(root, "simulation.xlsx");
            File.WriteAllText(simulation, "");
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var form = ChartWindowTests.openMainWindow(0);
            EventHandler answer = (s, e) =>
            {
                if (Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Text == "Open") is Form dialog)
                {
                    ChartWindowTests.descendants(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = simulation;
                    ChartWindowTests.descendants(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                }
            };
            try
            {
                var page = JalveVel.UI.ExcelTemplatesUserControl.Instance;
                ReportTaskTests.pump(() => ReportTaskTests.field<ProgressBar>(page, "_loadingBar") == null);
                ExcelTemplateLibrary.Instance.PrepareUserConfig();
                ExcelTemplateLibrary.Instance.LoadLibraryFromTemplates(ExcelTemplateLibrary.GetAllTemplates());
                var view = ReportTaskTests.field<JalveVel.Controls.TemplateView>(page, "templateView1").workbookView1;
                foreach (var (file, buttons) in new[] { ("Monte Carlo Batch.xlsx", "Choose Files"), ("Walk Forward Test.xlsx", "Choose File,Choose Folder,Choose Tagging File"),
                    ("MultiFactorAnalysis.xlsx", "Choose Files,Choose Tagging File") })
                {
                    ReportTaskTests.field<JalveVel.Controls.ExcelTemplatePicker>(page, "excelTemplatePicker1").SetSelectedTemplate(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Reports.category.xml"),
                        Path.Combine(PathResolver.SystemExcelTemplatesDir, file));
                    Assert.Equal("Template Info", view.ActiveWorksheet.Name);
                    Assert.Equal(buttons, string.Join(",", view.ActiveWorksheet.Shapes.Cast<SpreadsheetGear.Shapes.IShape>().Select(b => b.Name).OrderBy(n => n)));
                }
                Application.Idle += answer;
                ChartWindowTests.descendants(view).OfType<Button>().Single(b => b.Text == "File(s)").PerformClick();
                Assert.Equal($"\"{simulation}\" ", view.ActiveWorkbook.Names["ER_SETTING_TRADELIST_FILES"].RefersToRange.Value);
            }
            finally
            {
                Application.Idle -= answer;
                form.Close();
            }
        }

        // Rows from..to-1: column A and from column C, the cells' text.
        static string rows(IWorksheet sheet, int from, int to) =>
            string.Join("|", Enumerable.Range(from, to - from).Select(r => string.Join(",", new[] { 0, 2, 3 }.Select(c => sheet.Cells[r, c].Text))));

        class RoundedObjects : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => x is double a && y is double b ? Math.Abs(a - b) < 1e-9 : object.Equals(x, y);
            public int GetHashCode(object obj) => 0;
        }
    }
}

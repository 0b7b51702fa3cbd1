/*
 * Runs the trade simulation family of Excel templates end to end. Each test fills a shipped
 * template's named settings, runs its task and reads figures back from the report workbook. The
 * constructor points PathResolver at a fresh temporary root, deploys the starter files and sets a
 * full licence, and Dispose resets that static state and deletes the root. listWithBars writes one
 * symbol's bars so that every simulation makes the same single trade of 2/11. config and basket
 * build the inputs the batch, walk-forward and design tests share, and RoundedObjects matches
 * doubles to within 1e-9.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Licensing;
using JalveVel.Reports;
using JalveVel.Reports.PostSimulation;
using SpreadsheetGear;
using Xunit;

namespace JalveVel.Tests
{
    // The trade simulation and Monte Carlo templates, run on bars the test writes. Their tasks ask
    // for a newer template licence than the test's, so they run directly.
    public class SimulationTemplateTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test instance, so no run sees another's files; every path the
        /// tests write lies under it.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelSimTemplates-" + Guid.NewGuid().ToString("N"));

        public SimulationTemplateTests()
        {
            // The program's folders are static, so they are redirected before deployment, which
            // keeps the starter files and every report inside root.
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            Licenser.License = new LicensePermanentFull();
        }

        public void Dispose()
        {
            Licenser.License = null;
            // RandomGenerator.Instance is static and outlives the test, so a fresh generator is
            // put in place for the next one.
            RandomGenerator.Instance = new RandomGenerator();
            PathResolver.UseRoots(null, null);
            // An IOException while deleting is ignored, so leftover temporary files don't fail the
            // test.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // AAA closes 10, 11, 11, 13 from Monday 2024-01-01, and again from Thursday 01-11: the one
        // rise with a bar after it (01-02) buys the 01-03 open (11) and sells the 01-04 close (13),
        // a return of 2/11.
        SymbolList listWithBars()
        {
            var list = new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "AAA") }, null);
            // The cache file's folder doesn't exist yet under a fresh root, so it is made before
            // writing.
            Directory.CreateDirectory(Path.GetDirectoryName(list.CacheFilename));
            // Day d at index i takes entry i % 4 of each price array, so days 1 to 4 and 11 to 14
            // repeat one pattern; for example, i = 4 (day 11) takes entry 0: 10, 11, 9, 10, volume
            // 1000.
            File.WriteAllLines(list.CacheFilename, new[] { "#Symbol=AAA,AAA" }.Concat(new[] { 1, 2, 3, 4, 11, 12, 13, 14 }.Select((d, i) =>
                $"AAA,2024-01-{d:00},{new[] { 10, 11, 11, 13 }[i % 4]},{new[] { 11, 12, 12, 14 }[i % 4]},{new[] { 9, 10, 10, 12 }[i % 4]},{new[] { 10, 11, 11, 13 }[i % 4]},1000")));
            return list;
        }

        // The shipped batch configuration, its strategy holding one bar, in the folder.
        internal static string config(string root)
        {
            string config = Path.Combine(root, "config.xlsx");
            IWorkbook configBook = template("TradeSimulationBatchConfig.xlsx");
            // Row 7 is HoldPeriod and column C the first configuration, so the strategy holds one
            // bar instead of five and the 01-03 entry exits at the 01-04 close.
            configBook.Worksheets["Simulation Settings"].Cells["C7"].Value = 1; // HoldPeriod
            configBook.SaveAs(config, FileFormat.OpenXMLWorkbook);
            return config;
        }

        // The shipped basket's report from 2024-01-01 to 01-04, its strategy holding one bar.
        string basket()
        {
            IWorkbook basket = template("Basket Trade Simulation.xlsx");
            basket.Worksheets["Strategies"].Cells["C7"].Value = 1; // HoldPeriod
            set(basket, "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 4));
            // Inclusion is narrowed to AAA, the only symbol with bars.
            var task = new ExcelHPETFTradeSimTask(basket) { SymbolList = listWithBars(), InputInclusionSymbols = new HashSet<string> { "AAA" } };
            // The full licence passes the task's template licence check, even though the task is
            // then started directly.
            Assert.True(Licenser.AllowRunExcelTask(task.MinRequiredTemplateLicense));
            // ReportFilename is read straight after this call, so the report must already be
            // written when TaskStart returns.
            task.TaskStart(null);
            return task.ReportFilename;
        }

        /// <summary>
        /// Reads from the system templates folder, which the constructor's deployment placed under
        /// root; edits stay in memory unless a test saves them elsewhere.
        /// </summary>
        static IWorkbook template(string name) => ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, name));

        /// <summary>
        /// nameValues alternates a workbook name and its value; an odd count throws at nameValues[i
        /// + 1].
        /// </summary>
        internal static void set(IWorkbook workbook, params object[] nameValues)
        {
            // A DateTime is stored as the workbook's date serial number, and any other value as it
            // is.
            for (int i = 0; i < nameValues.Length; i += 2)
                workbook.Names[(string)nameValues[i]].RefersToRange.Value = nameValues[i + 1] is DateTime d ? workbook.DateTimeToNumber(d) : nameValues[i + 1];
        }

        // One trade of 2/11 makes every 3-trade Monte Carlo run end at (13/11)^3 with no drawdown,
        // at a fraction f at (1 + 2f/11)^3.
        [Fact]
        public void BatchSimulatesEachConfigurationAndItsMonteCarloAsDoTheMonteCarloTemplateAndThePostSimulationAction()
        {
            var list = listWithBars();
            IWorkbook batch = template("TradeSimulationBatch.xlsx");
            // Checks that the template reports the TradeSim type before it is run with
            // TSBatchTask.
            Assert.Equal(EdgeXcelTemplateType.TradeSim, ExcelReportsHelper.GetTemplateType(batch));
            set(batch, "ER_SETTING_FILE", config(root), "ER_SETTING_FOLDER", Path.Combine(root, "out"), "ER_SETTING_OVERRIDEDATES", 1,
                "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 4), "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
            var task = new TSBatchTask(batch) { SymbolList = list, inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);

            IWorksheet summary = Factory.GetWorkbook(task.ReportFilename).Worksheets["Summary"];
            // fe = (13/11)^3 ≈ 1.6506: each of the three drawn trades compounds by 1 + 2/11.
            double fe = Math.Pow(13 / 11.0, 3);
            // Row 6 is the only data row. E6 is the trade count, F6 the average return, I6 the
            // fixed fraction (1), J6:L6 the final equity percentiles (all fe) and M6:O6 the
            // drawdowns (all 0). Doubles are rounded to 9 places first.
            Assert.Equal(new object[] { "Rise", 1.0, 2 / 11.0, 1.0, fe, fe, fe, 0.0, 0.0, 0.0 },
                new[] { "A6", "E6", "F6", "I6", "J6", "K6", "L6", "M6", "N6", "O6" }.Select(a => summary.Cells[a].Value is double v ? Math.Round(v, 9) : summary.Cells[a].Value),
                new RoundedObjects());
            // The filled range is one row across A:Q, ending at the Monte Carlo link column.
            Assert.Equal("$A$6:$Q$6", ExcelReportsHelper.GetDataFillRange(summary).Address);
            // P6 links the trade simulation workbook, which the Monte Carlo, multi-factor and
            // post-simulation steps below all read.
            string simulation = summary.Cells["P6"].Hyperlinks[0].Address;
            Assert.True(File.Exists(simulation) && File.Exists(summary.Cells["Q6"].Hyperlinks[0].Address));

            IWorkbook mc = template("MonteCarlo.xlsx");
            Assert.Equal(EdgeXcelTemplateType.MonteCarloSim, ExcelReportsHelper.GetTemplateType(mc));
            set(mc, "ER_SETTING_FILENAME", simulation, "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20, "ER_SETTING_MC_VARYFIXEDFRACTION", true);
            // MCTask gets no symbol list: its trades come from the file named in
            // ER_SETTING_FILENAME.
            var mcTask = new MCTask(mc);
            mcTask.TaskStart(null);
            IWorksheet result = Factory.GetWorkbook(mcTask.ReportFilename).Worksheets["Monte Carlo"];
            // With the fixed fraction varied, rows 4 to 13 of column J hold fractions 0.1 to 1.0,
            // each with a final equity of (1 + f·2/11)^3; for example, f = 0.5 gives (12/11)^3 ≈
            // 1.2983.
            Assert.Equal(Enumerable.Range(1, 10).Select(f => Math.Round(Math.Pow(1 + f / 10.0 * 2 / 11, 3), 9)), Enumerable.Range(3, 10).Select(r => Math.Round((double)result.Cells[r, 9].Value, 9)));
            // Every drawn trade gains 2/11: the equity after the third is fe.
            Assert.Equal(new[] { 2 / 11.0, 1, 2, 3, fe }.Select(v => Math.Round(v, 9)), new[] { "A4", "C4", "C5", "C6", "E6" }.Select(a => Math.Round((double)result.Cells[a].Value, 9)));

            // All trades, then those of each symbol (the layout's one tag): AAA.
            IWorkbook mf = template("MultiFactorAnalysis.xlsx");
            // The MultiFactorAnalysis template carries the MonteSimCheck type, which MFTask runs.
            Assert.Equal(EdgeXcelTemplateType.MonteSimCheck, ExcelReportsHelper.GetTemplateType(mf));
            set(mf, "ER_SETTING_TRADELIST_FILES", $"\"{simulation}\" ", "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
            // The symbol list lets the layout's SYMBOL tagger tag each trade.
            var mfTask = new MFTask(mf) { SymbolList = list };
            mfTask.TaskStart(null);
            IWorksheet factors = Factory.GetWorkbook(mfTask.ReportFilename).Worksheets["Summary"];
            // Row 6 is All Trades with a blank tag in T6, and row 7 is Tag Combo 1 tagged AAA. F
            // is the trade count, K the average return and N the 50% final equity; empty cells
            // become "" through ??.
            Assert.Equal(new object[] { "Rise", "All Trades", 1.0, 2 / 11.0, fe, "", "Rise", "Tag Combo 1", 1.0, 2 / 11.0, fe, "AAA" },
                new[] { "A6", "B6", "F6", "K6", "N6", "T6", "A7", "B7", "F7", "K7", "N7", "T7" }.Select(a => factors.Cells[a].Value ?? ""), new RoundedObjects());

            // The batch runs the Monte Carlo (at a fraction of 0.05) of each multi-factor row again.
            IWorkbook mcBatch = template("Monte Carlo Batch.xlsx");
            set(mcBatch, "ER_SETTING_TRADELIST_FILES", $"\"{mfTask.ReportFilename}\" ", "ER_SETTING_FOLDER", Path.Combine(root, "mcb"), "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
            // Reads the multi-factor report named in ER_SETTING_TRADELIST_FILES, its path quoted
            // and followed by a space as in a list of files.
            var batchTask = new MCBatchTask(mcBatch);
            batchTask.TaskStart(null);
            IWorksheet runs = Factory.GetWorkbook(batchTask.ReportFilename).Worksheets["Summary"];
            // N holds the fixed fraction and P the 50% final equity: (1 + 0.05·2/11)^3 ≈ 1.0275
            // for both rows, with the tag in V.
            Assert.Equal(new object[] { "All Trades", 0.05, Math.Pow(1 + 0.05 * 2 / 11, 3), "", "Tag Combo 1", 0.05, Math.Pow(1 + 0.05 * 2 / 11, 3), "AAA" },
                new[] { "B4", "N4", "P4", "V4", "B5", "N5", "P5", "V5" }.Select(a => runs.Cells[a].Value ?? ""), new RoundedObjects());

            // Saved before the run so PostSimulationRunner.Run below takes a Monte Carlo of 3
            // trades and 20 runs.
            new PostSimulationSteps { RunMonteCarlo = true, TradesPerSimulation = 3, NumberOfRuns = 20 }.Save();
            string folder = Path.Combine(root, "post");
            // Single() below expects the runner's one output file to be the only file in this
            // folder.
            Directory.CreateDirectory(folder);
            PostSimulationRunner.Run(new PostSimulationContext(new List<TradeListItem>(), Factory.GetWorkbook(simulation), Path.Combine(folder, "sim.xlsx"), null, null));
            IWorksheet post = Factory.GetWorkbook(Directory.GetFiles(folder).Single()).Worksheets["Monte Carlo"];
            // J4, under Final Equity 95%, is fe like every other percentile.
            Assert.Equal(fe, (double)post.Cells["J4"].Value, 9);
        }

        // A configuration whose tag holds a dot: its Monte Carlo workbook is named for the whole
        // tag, as its trade simulation is.
        [Fact]
        public void ABatchNamesTheMonteCarloWorkbookOfADottedTagForTheWholeTag()
        {
            // config(root) writes root/config.xlsx, which this test then edits in place.
            string file = config(root);
            IWorkbook configBook = Factory.GetWorkbook(file);
            IWorksheet settings = configBook.Worksheets["Simulation Settings"];
            // Finds the cell reading "Tag" and writes into column C of its row, the first
            // configuration's tag, giving it a dot.
            settings.Cells[settings.UsedRange.Cast<IRange>().First(c => c.Text == "Tag").Row, 2].Value = "Rise.2";
            configBook.SaveAs(file, FileFormat.OpenXMLWorkbook);
            IWorkbook batch = template("TradeSimulationBatch.xlsx");
            set(batch, "ER_SETTING_FILE", file, "ER_SETTING_FOLDER", Path.Combine(root, "out"), "ER_SETTING_OVERRIDEDATES", 1,
                "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 4), "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
            new TSBatchTask(batch) { SymbolList = listWithBars(), inclusionSymbols = new HashSet<string> { "AAA" } }.TaskStart(null);
            // The file name keeps "Rise.2" whole inside the brackets rather than cutting it at the
            // dot.
            Assert.True(File.Exists(Path.Combine(root, "out", "monte-carlo", "MonteCarlo_[Rise.2]_.xlsx")));
        }

        // Each strategy column of the basket is simulated over the template's dates; its scripts
        // are the template's own, which the task registers as a batch does.
        [Fact]
        public void BasketSimulatesEachStrategyOverTheTemplatesDates()
        {
            Assert.Equal(EdgeXcelTemplateType.BasketTS, ExcelReportsHelper.GetTemplateType(template("Basket Trade Simulation.xlsx")));
            IWorksheet report = Factory.GetWorkbook(basket()).Worksheets["BatchReport"];
            // Row 4, A:E: STRATEGY_NAME Rise, NUM_T 1, AVG_T_PCT 2/11, AVG_COL_LENGTH 2 (the 01-03
            // and 01-04 bars) and PCT_W 1.
            Assert.Equal(new object[] { "Rise", 1.0, 2 / 11.0, 2.0, 1.0 }, Enumerable.Range(0, 5).Select(c => report.Cells[3, c].Value), new RoundedObjects());
        }

        // Weekly in-sample windows, each followed by 3 days out of sample, from 01-01 to 01-20: two
        // windows (01-01..01-07 and 01-11..01-17), each with its one trade of 2/11, and their
        // out-of-sample days (01-08..01-10 and 01-18..01-20) without a trade.
        [Fact]
        public void WalkForwardRunsTheBatchAndTheMultiFactorAnalysisOfEachWindow()
        {
            IWorkbook wf = template("Walk Forward Test.xlsx");
            Assert.Equal(EdgeXcelTemplateType.WalkForward, ExcelReportsHelper.GetTemplateType(wf));
            set(wf, "ER_SETTING_FILE", config(root), "ER_SETTING_FOLDER", Path.Combine(root, "wf"), "ER_SETTING_FROM", new DateTime(2024, 1, 1), "ER_SETTING_TO", new DateTime(2024, 1, 20),
                "ER_SETTING_INSAMPLE_LENGTH", 1, "ER_SETTING_INSAMPLE_DWMY", "W", "ER_SETTING_OUTSAMPLE_LENGTH", 3, "ER_SETTING_OUTSAMPLE_DWMY", "D",
                "ER_SETTING_MC_TRADESPERSIMULATION", 3, "ER_SETTING_MC_NUMBEROFRUNS", 20);
            var task = new WalkForwardTestTask(wf) { SymbolList = listWithBars(), inclusionSymbols = new HashSet<string> { "AAA" } };
            task.TaskStart(null);
            IWorksheet summary = Factory.GetWorkbook(task.ReportFilename).Worksheets["MultiFactorSummary"];
            // Cell text is compared, so fe is formatted to three places like the column: 1.651.
            string fe = Math.Round(Math.Pow(13 / 11.0, 3), 3).ToString("0.000");
            // Rows 4 to 12 of columns A, C, F, G, O and U are joined, and the blank rows are
            // dropped, leaving eight. Out-of-sample rows show 0 trades, no equity, and Blank as
            // the combination's tag.
            Assert.Equal(new[] { "0 2024-01-01 All Trades 1 " + fe + " ", "0 2024-01-01 Tag Combo 1 1 " + fe + " AAA", "0 2024-01-08 All Trades 0  ", "0 2024-01-08 Tag Combo 1 0  Blank",
                "1 2024-01-11 All Trades 1 " + fe + " ", "1 2024-01-11 Tag Combo 1 1 " + fe + " AAA", "1 2024-01-18 All Trades 0  ", "1 2024-01-18 Tag Combo 1 0  Blank" },
                Enumerable.Range(3, 9).Select(r => string.Join(" ", new[] { 0, 2, 5, 6, 14, 20 }.Select(c => summary.Cells[r, c].Text))).Where(t => t.Trim().Length > 0));
        }

        // Import To Design of the shipped configuration and of a basket's report (a strategy's column
        // picked) places its script on Entries and Exits, and Run Simulation simulates it on the
        // list's bars: the one trade.
        [Fact]
        public void ImportToDesignOfTheShippedConfigurationPlacesItsEntryScriptThatRunSimulationRuns()
        {
            // Each report is paired with the sheet it is opened on, which decides the ribbon
            // groups Import To Design is found in.
            var reports = new[] { (basket(), "Strategies"), (config(root), "Simulation Settings") };
            listWithBars().Save();
            // Saving puts the list in SymbolListManager under the display name New List, where
            // Entries and Exits can select it.
            SymbolList list = SymbolListManager.Instance.GetAllSymbolLists().Single(l => l.DisplayName == "New List");
            Properties.Settings.Default.Reload();
            // The settings are reloaded, then set, so the main window opens with the first-run
            // data setup marked complete.
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            var messages = new List<string>();
            // Every modal form found while the application is idle is recorded by its title and
            // closed, so a message box fails the test through messages instead of blocking it.
            EventHandler close = (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { messages.Add(f.Text); f.Close(); } };
            Application.Idle += close;
            var form = ChartWindowTests.openMainWindow(1);
            // The page and its settings outlive the window: they are put back after.
            var page = JalveVel.UI.TradeSimulationUserControl.Instance;
            var (settings, shownSettings) = (Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject, page.tradeSimulationSettingsControl1.GetControlValues());
            try
            {
                foreach (var (file, sheet) in reports)
                {
                    var shown = (JalveVel.UI.WorkbookViewerUserControl)JalveVel.Controls.ReportsViewerUserControl.Instance.AddDocument(file);
                    // The workbook's ribbon shows the groups of the sheet it opens on: the configuration opens on its settings sheet.
                    shown.Workbook.Worksheets[sheet].Cells["C2"].Select();
                    form.SetSelectedTabPageIndex(1);
                    // The workbook's own ribbon is hidden: its items are reached on the main window's ribbon.
                    ChartWindowTests.ribbonItem("Import To Design").PerformClick();
                    var ee = JalveVel.UI.EntriesAndExitsUserControl.Instance;
                    // The file is passed as the message so a failure names the workbook that
                    // caused it.
                    Assert.True(ee.HasEntrySelectors(), file);
                    ee.SetSelectedSymbolList(list.CompositeKey);
                    (ee.DateFrom, ee.DateTo) = (new DateTime(2024, 1, 1), new DateTime(2024, 1, 4));
                    form.SetSelectedTabPageIndex(3);
                    // Cleared so that only messages from this run count.
                    messages.Clear();
                    // The current strategy workbook, which the loop below waits to see replaced.
                    var before = page.TradeSimulationModule.TradeSummaryStrategy.Workbook;
                    ((DevExpress.XtraBars.BarBaseButtonItem)JalveVel.Controls.CommandManager.Instance.Commands["RunSimulation"].CommandInstances[0]).PerformClick();
                    // Pumps events for up to 60 seconds, until a modal message appears or the
                    // workbook is a new one under the user reports folder; != true treats a null
                    // workbook as not done.
                    for (var until = DateTime.Now.AddSeconds(60); DateTime.Now < until && messages.Count == 0 && (page.TradeSimulationModule.TradeSummaryStrategy.Workbook == before || page.TradeSimulationModule.TradeSummaryStrategy.Workbook?.FullName.StartsWith(PathResolver.UserReportsDir) != true);)
                        Application.DoEvents();
                    Assert.Empty(messages);
                    var trades = (List<TradeListItem>)page.GetTradeListView().Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().DataSource;
                    // The one trade: it buys the 01-03 open at 11 and sells the 01-04 close at 13.
                    Assert.Equal("AAA 01-03 11 01-04 13", string.Join(";", trades.Select(t => $"{t.Symbol} {t.EntryDate:MM-dd} {t.EntryPrice} {t.ExitDate:MM-dd} {t.ExitPrice}")));
                }
            }
            finally
            {
                // Unhooked before the window closes, so modal forms in later tests aren't closed
                // by this handler.
                Application.Idle -= close;
                form.Close();
                Properties.TradeSimulationSettings.Default.TradeSimulationSettingsObject = settings;
                page.tradeSimulationSettingsControl1.SetControlValues(shownSettings);
            }
        }

        class RoundedObjects : IEqualityComparer<object>
        {
            /// <summary>
            /// Two doubles match when they are within 1e-9 of each other; any other pair falls back
            /// to object.Equals.
            /// </summary>
            public new bool Equals(object x, object y) => x is double a && y is double b ? Math.Abs(a - b) < 1e-9 : object.Equals(x, y);
            /// <summary>
            /// A constant hash sends every pair through Equals, whose tolerance a hash of each
            /// value could not honour.
            /// </summary>
            public int GetHashCode(object obj) => 0;
        }
    }
}

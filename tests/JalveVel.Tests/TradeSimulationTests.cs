/*
 * Tests the trade simulation against numbers worked out by hand: trades, profit, drawdown and
 * equity from bars built in memory; fills under each entry bar choice; stops and targets for
 * either side; Monte Carlo repeatability; settings round trips through the settings sheet, the
 * page's controls and a pasted configuration; and two runs from the main window. HandBars supplies
 * bar series by symbol, and events builds the collection that stands in for a scan's results. Most
 * tests hand both to a TradeSimulationStrategy, directly or through TradeSimulationModule, call
 * DoExecuteRootStrategy, then read TradeList and the summary workbook. The window tests move the
 * roots, licence and settings into a temporary folder and restore roots and licence in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Reports;
using JalveVel.Reports.Stop;
using SpreadsheetGear;
using Xunit;

namespace JalveVel.Tests
{
    public class TradeSimulationTests
    {
        // Bars made by hand: symbol -> (date, open, high, low, close).
        sealed class HandBars : DataManagerBase
        {
            /// <summary>
            /// Case-insensitive, so "aaa" finds AAA's bars.
            /// </summary>
            readonly Dictionary<string, BarSeries> bars = new Dictionary<string, BarSeries>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// Replaces any series already held for the symbol and returns this, so calls chain.
            /// Every bar gets a volume of 1000.
            /// </summary>
            public HandBars Add(string symbol, params (string Date, double O, double H, double L, double C)[] rows)
            {
                var s = new BarSeries(symbol, symbol);
                foreach (var r in rows)
                    s.Add(DateTime.Parse(r.Date), r.O, r.H, r.L, r.C, 1000);
                bars[symbol] = s;
                return this;
            }

            /// <summary>
            /// Returns null for a symbol that was never added.
            /// </summary>
            public override BarSeries GetBarSeries(string symbol) => bars.TryGetValue(symbol, out var s) ? s : null;
        }

        /// <summary>
        /// Builds a scan's results by hand: one EventDate per distinct date, each holding an
        /// EdgeEvent for every symbol listed on it, in the order given.
        /// </summary>
        static EventDateCollection events(params (string Date, string Symbol)[] list)
        {
            var edc = new EventDateCollection();
            foreach (var e in list)
            {
                // The indexer gives null for a date not yet present, and only then is a new
                // EventDate added.
                var ed = edc[DateTime.Parse(e.Date)];
                if (ed == null)
                    edc.Add(ed = new EventDate(DateTime.Parse(e.Date)));
                ed.Add(new EdgeEvent(ed, e.Symbol));
            }
            return edc;
        }

        [Fact]
        public void SimulationGivesTheHandComputedTradesProfitAndDrawdownWithAnAtrStop()
        {
            // AAA trends up. BBB has a range of 2 on every bar and moves at most 1 a bar, so its
            // ATR is 2 and the ATR stop of part 006 with M = 1.5 sits 3 under the fill.
            var dm = new HandBars()
                .Add("AAA", ("2024-01-01", 10, 10.5, 9.5, 10), ("2024-01-02", 10, 11, 9.8, 10.8), ("2024-01-03", 11, 11.5, 10.5, 11.2),
                    ("2024-01-04", 11.2, 12, 11, 11.8), ("2024-01-05", 11.8, 12.2, 11.5, 12), ("2024-01-08", 12, 12.6, 11.9, 12.5))
                .Add("BBB", ("2024-01-01", 20, 21, 19, 20), ("2024-01-02", 20, 21, 19, 20), ("2024-01-03", 20, 21, 19, 20),
                    ("2024-01-04", 20, 21, 19, 20), ("2024-01-05", 19, 20, 18, 19), ("2024-01-08", 18, 19, 17, 18));
            Assert.NotNull(typeof(VALLATRO.Stop.ATR));
            // 100 shares a trade and 1 of commission each side. Entry is at the next open, and
            // exit at the close of the third bar after entry unless the ATR stop script ends the
            // trade first.
            var settings = new TradeSimulationSettings
            {
                EntryBarAndPrice = TradeBar.NextOpen, ExitType = TradeExitCondition.BarsFromEntry, HoldPeriod = 3, ExitBarAndPrice = TradeBar.CurrentBar,
                UseDollarsPerTrade = false, UseSharesPerTrade = true, SharesPerTrade = 100, CommissionPerSide = 1, StartingEquity = 10000,
                UseStopScript = true, StopScript = "Stop.ATR(1.5,2)",
            };
            // An empty list means the stop script is valid on the stop side.
            Assert.Empty(StopScriptRunner.ValidateScript(settings.StopScript, StopSide.Stop));

            // Run as the page runs it, through its module (the P&L distribution runs too).
            var module = new JalveVel.Core.TradeSimulationModule();
            var sim = module.TradeSimulationStrategy;
            sim.Settings = settings;
            // Hands the module the events as a scan's results: AAA on 01-02 and BBB on 01-03.
            module.SetResultsNoUpdate(new ScanInfo { Events = events(("2024-01-02", "AAA"), ("2024-01-03", "BBB")) }, null);
            // Runs on dm's bars, and every assert below reads the finished results.
            sim.DoExecuteRootStrategy(null, dm);
            var summary = module.TradeSummaryStrategy;
            // Two closes, one per trade, reach the P&L histogram's next-bar strategy.
            Assert.Equal(2, module.HistogramStrategy.NextBarStrategy.Closes.Count);

            // AAA: in at the 01-03 open (11), out at the close of the third bar after (12.5).
            // BBB: in at the 01-04 open (20), stopped at 17 on 01-08.
            Assert.Equal(new[] { "AAA 01-03 11 01-08 12.5 Hold Period 4 148", "BBB 01-04 20 01-08 17 Stop Loss 3 -302" },
                sim.TradeList.Select(t => $"{t.Symbol} {t.EntryDate:MM-dd} {t.EntryPrice} {t.ExitDate:MM-dd} {t.ExitPrice} {t.ExitReasonText} {t.NumBarsInTrade} {t.PL}"));
            // P&L: AAA is 100 × (12.5 − 11) − 2 = 148, and BBB is 100 × (17 − 20) − 2 = −302. The
            // bar counts 4 and 3 include the entry bar. MFE is the highest high in the trade, 12.6
            // on 01-08, less the fill of 11, times 100: 160.
            Assert.Equal(160, sim.TradeList[0].MFE, 6);
            // MAE is the fill of 11 less the lowest low, 10.5 on 01-03, times 100: 50.
            Assert.Equal(50, sim.TradeList[0].MAE, 6);

            // Equity: 10000, 10000, 10019, 10078 (the peak), 9998, 9846: a drawdown of 232.
            var tss = new TSSummaryWrapper(summary.Workbook.Worksheets["Trade Summary"]);
            // Two trades with one winner, so the win rate is 0.5.
            Assert.Equal(2.0, tss.TradeCountAll.Value);
            Assert.Equal(0.5, tss.TradePctWin.Value);
            IRange net = null, dd = null;
            // Both named ranges must exist on the summary sheet, and TryGetWorksheetRange fills
            // the refs.
            Assert.True(tss.TryGetWorksheetRange("TS_NET_PROFIT", ref net) && tss.TryGetWorksheetRange("TS_MAX_DRAWDOWN", ref dd));
            // Net profit is the sum of trade P&L: 148 − 302 = −154.
            Assert.Equal(-154, (double)net.Value, 6);
            // 10019 is 10000 + 100 × 0.2 − 1. 10078 adds AAA at 11.8 (+79) and BBB at its fill of
            // 20 (−1). From that peak the fall to 9846 is 232, reported as a negative number.
            Assert.Equal(-232, (double)dd.Value, 6);
            // Row 5 is the sixth day, 01-08, and its equity is the start plus the net profit.
            Assert.Equal(9846, (double)summary.DailyEquityStrategy.Results.Rows[5]["Equity Close"], 6);
            // The trade list sheet reads back through the program's trade list wrapper and
            // gives the Monte Carlo its returns.
            var tl = new TSTradeListWrapper(summary.Workbook.Worksheets["Trade List"]).GetTradeListDefinition();
            // The trade list sheet reads back in trade order, with the same prices as TradeList.
            Assert.Equal(new[] { "AAA 11 12.5", "BBB 20 17" }, tl.TradeListItemDefinitions.Select(d => $"{d.TradeListItem.Symbol} {d.TradeListItem.EntryPrice} {d.TradeListItem.ExitPrice}"));
            // The PL % column is found by its header, and row 1 of the range is BBB's trade.
            IRange plp = ExcelReportsHelper.GetColDataRange(summary.Workbook.Worksheets["Trade List"], "", "PL %");
            // BBB's −302 on an outlay of 100 × 20 = 2000 is −15.1%, stored as the fraction −0.151.
            Assert.Equal(-302 / 2000.0, (double)plp[1, 0].Value, 9);
        }

        // The daily equity's comparison follows the symbol's closes past a bar of a day the results
        // lack (01-06): 01-08 closes at 14 against 10 on 01-01, so 14000 of the 10000 start.
        [Fact]
        public void DailyEquityComparisonFollowsClosesPastADayTheResultsLack()
        {
            var dm = new HandBars().Add("AAA", ("2024-01-01", 10, 10, 10, 10), ("2024-01-02", 10, 11, 10, 11), ("2024-01-03", 11, 12, 11, 12),
                ("2024-01-04", 12, 12, 11, 11), ("2024-01-05", 11, 12, 11, 12), ("2024-01-08", 12, 13, 12, 13));
            var module = new JalveVel.Core.TradeSimulationModule();
            // Only entry, exit and starting equity are set; every other setting keeps its default.
            module.TradeSimulationStrategy.Settings = new TradeSimulationSettings { EntryBarAndPrice = TradeBar.NextOpen, ExitType = TradeExitCondition.BarsFromEntry, HoldPeriod = 2, StartingEquity = 10000 };
            module.SetResultsNoUpdate(new ScanInfo { Events = events(("2024-01-02", "AAA")) }, null);
            module.TradeSimulationStrategy.DoExecuteRootStrategy(null, dm);
            // OverlayData writes the comparison into the daily equity results read below. The view
            // is disposed at the end of the block.
            using (var view = new DailyEquityView(module.TradeSummaryStrategy))
            {
                // The comparison bars lack 01-04 and 01-05 and add 01-06, so their dates and the
                // results' dates differ on both sides.
                view.OverlayData("SPY", new PriceDataCollection(new[] { ("2024-01-01", 10), ("2024-01-02", 11), ("2024-01-03", 12), ("2024-01-06", 13), ("2024-01-08", 14) }
                    .Select(b => new PriceData { Date = DateTime.Parse(b.Item1), Close = b.Item2 })));
                var results = module.TradeSummaryStrategy.DailyEquityStrategy.Results;
                // The last row is 01-08: 10000 × 14 / 10 = 14000.
                Assert.Equal(14000, (double)results.Rows[results.Rows.Count - 1]["ComparisonSymbolData"], 6);
            }
        }

        [Fact]
        public void TaskTradeSimulationScansTheEntryScriptAndWritesTheSimulationWorkbook()
        {
            // ScanTestRise (ScanTests) gives an event where the close rises: 01-02 and 01-04.
            var dm = new HandBars().Add("AAA", ("2024-01-01", 10, 10, 10, 10), ("2024-01-02", 10, 11, 10, 11), ("2024-01-03", 12, 12, 10, 10),
                ("2024-01-04", 10, 12, 10, 12), ("2024-01-05", 13, 13, 12, 12));
            // Tag R is echoed on the settings sheet. The time exit closes a trade one bar after
            // entry, at that bar's close.
            var settings = new TradeSimulationSettings { Tag = "R", EntryScript = "ScanTestRise", ExitType = TradeExitCondition.Time, HoldPeriod = 1, ExitBarAndPrice = TradeBar.CurrentBar };
            // SaveToFile false keeps the workbook in memory. Only AAA is included, over 01-01 to
            // 01-05.
            var task = new TaskTradeSimulation(settings)
            {
                DataManager = dm, inclusionSymbols = new HashSet<string> { "AAA" }, SaveToFile = false,
                From = new DateTime(2024, 1, 1), To = new DateTime(2024, 1, 5),
            };
            // The closes 10, 11, 10, 12, 12 rise on 01-02 (11 > 10) and 01-04 (12 > 10), not on
            // 01-05 (12 equals 12). TradeList and ReportWorkbook are read straight after TaskStart
            // returns.
            task.TaskStart();
            // In at the next opens (12, 13), out at the close a bar later (12) or on the last bar (12).
            Assert.Equal(new[] { "01-03 12 01-04 12", "01-05 13 01-05 12" }, task.TradeList.Select(t => $"{t.EntryDate:MM-dd} {t.EntryPrice} {t.ExitDate:MM-dd} {t.ExitPrice}"));
            // The four sheets, in this order.
            Assert.Equal(new[] { "Trade Summary", "Trade List", "Daily Equity", "Simulation Settings" }, task.ReportWorkbook.Worksheets.Select(w => w.Name));
            var sheet = new TSSimulationSettingsWrapper(task.ReportWorkbook.Worksheets["Simulation Settings"]);
            // The recorded actual end date is 01-05, the To given to the task.
            Assert.Equal("R 2024-01-05", $"{sheet.Tag} {sheet.GetActualTo():yyyy-MM-dd}");
        }

        [Theory]
        // The signal is on 01-02 (close 10); the conditional entry needs the next high 5% above it.
        [InlineData(TradeBar.ThisBarClose, 0, "01-02 10")]
        [InlineData(TradeBar.NextBarOpen, 0, "01-03 10.2")]
        [InlineData(TradeBar.NextBarConditional, 5, "01-03 10.4")]
        [InlineData(TradeBar.NextBarConditional, 6, "")]
        public void EntryBarDecidesTheFill(TradeBar entryBar, double pct, string expected)
        {
            var dm = new HandBars().Add("AAA", ("2024-01-01", 10, 10, 10, 10), ("2024-01-02", 10, 10, 10, 10), ("2024-01-03", 10.2, 10.5, 10, 10.4));
            // For the conditional entry, 5% over the signal close of 10 is 10.5. The next high is
            // 10.5, so 5% fills at 10.4, the next bar's close, while 6% (10.6) is never reached
            // and gives no trade.
            var settings = new TradeSimulationSettings { EntryBarAndPrice = entryBar, ConditionComponent = BarComponent.High, ConditionPct = pct };
            var sim = new TradeSimulationStrategy { Settings = settings };
            sim.EntryScanInfo = new ScanInfo { Events = events(("2024-01-02", "AAA")) };
            sim.DoExecuteRootStrategy(null, dm);
            // An entry that never fills leaves TradeList empty and the joined string "".
            Assert.Equal(expected, string.Join(";", sim.TradeList.Select(t => $"{t.EntryDate:MM-dd} {t.EntryPrice}")));
        }

        [Theory]
        // A short's stop sits above the fill; a percentage target ends the long when the high reaches it.
        [InlineData(Side.Short, false, "01-03 Stop Loss 11.55")]
        [InlineData(Side.Long, true, "01-03 Profit Target 11.55")]
        public void StopsAndTargetsFollowTheSide(Side side, bool target, string expected)
        {
            var dm = new HandBars().Add("AAA", ("2024-01-01", 10, 10.2, 9.9, 10), ("2024-01-02", 11, 11.2, 10.9, 11),
                ("2024-01-03", 11, 11.6, 10.9, 11.4), ("2024-01-04", 11.4, 11.7, 11.3, 11.5), ("2024-01-05", 11.5, 11.6, 11.4, 11.5));
            // Entry is on the signal bar 01-02 at 11. The short's 5% stop and the long's 5% target
            // both sit at 11 × 1.05 = 11.55. For the long, the 20% trailing stop from the highs
            // stays below every later low.
            var settings = new TradeSimulationSettings
            {
                Side = side, EntryBarAndPrice = TradeBar.CurrentBar, ExitType = TradeExitCondition.StopsOnly,
                UsePercentageStopLoss = !target, PercentageStop = 5, UseProfitPercentageStop = target, ProfitPercentageStop = 5,
                UseTrailingHighStopLoss = target, TrailingHighPercentage = 20,
            };
            var sim = new TradeSimulationStrategy { Settings = settings };
            sim.EntryScanInfo = new ScanInfo { Events = events(("2024-01-02", "AAA")) };
            sim.DoExecuteRootStrategy(null, dm);
            var t = Assert.Single(sim.TradeList);
            // 01-02's high of 11.2 misses 11.55; 01-03's high of 11.6 is the first to reach it,
            // and the exit price is the level itself. Rounding to 4 places absorbs the floating
            // error in 11 × 1.05.
            Assert.Equal(expected, $"{t.ExitDate:MM-dd} {t.ExitReasonText} {Math.Round(t.ExitPrice, 4)}");
        }

        [Fact]
        public void MonteCarloWithAFixedSeedRepeatsAndItsPercentilesBracketTheMean()
        {
            IWorksheet sheet = Factory.GetWorkbook().Worksheets[0];
            double[] returns = { 0.1, -0.05, 0.02, -0.03, 0.04, 0.07, -0.08 };
            for (int i = 0; i < returns.Length; i++)
                sheet.Cells[i, 0].Value = returns[i];
            var mc = new MCTask(Factory.GetWorkbook());
            double[] run(int seed)
            {
                // RandomGenerator.Instance is static. Replacing it before each run makes the draws
                // depend only on the seed.
                JalveVel.Core.RandomGenerator.Instance = new JalveVel.Core.RandomGenerator(seed);
                // The returns are the seven cells of column A.
                var table = mc.getMonteCarloDistribution(sheet.Cells[0, 0, returns.Length - 1, 0], 0.5, 201, 20);
                // One final equity per row of the distribution table.
                return table.Rows.Cast<System.Data.DataRow>().Select(r => (double)r["FinalEquity"]).ToArray();
            }
            double[] first = run(7);
            // The same seed repeats every final equity, and seed 8 must give a different array.
            Assert.Equal(first, run(7));
            Assert.NotEqual(first, run(8));
            // Sorted final equities: the 5th and 95th percentiles lie either side of the mean.
            Assert.InRange(first.Average(), first[10], first[190]);
            // Strictly less, so the distribution is not a single repeated value.
            Assert.True(first[10] < first[190]);
        }

        [Fact]
        public void SettingsRoundTripThroughTheSimulationSettingsSheet()
        {
            var settings = new TradeSimulationSettings
            {
                Tag = "T1", Side = Side.Short, EntryBarAndPrice = TradeBar.TradedOnClose, ConditionPct = 2.5, PercentageStop = 7,
                ExitType = TradeExitCondition.BarsFromEntry, HoldPeriod = 9, StartingEquity = 25000, UseMaxOpenPostions = true, MaxPositions = 4,
                ScaleInPercentage2 = 50, RiskFreeRateOfReturn = 4, SimulationStartDate = new DateTime(2020, 3, 2), UseRiskOffRule = true,
            };
            settings.RiskOffSettings.ExcludedSymbols.AddRange(new[] { "GLD", "TLT" });
            settings.RiskOffSettings.ReentryMode = RiskOffReentryMode.WaitForNewEntry;
            var wrapper = TSSimulationSettingsWrapper.Create(Factory.GetWorkbook());
            // ReportSettings writes every setting to the sheet. ReportActuals adds the list name
            // and start date actually used, and passes no end date.
            wrapper.ReportSettings(settings);
            wrapper.ReportActuals("List1", new DateTime(2020, 3, 2), null);

            // A new wrapper over the same worksheet reads the settings from the sheet alone.
            var back = new TSSimulationSettingsWrapper(wrapper.Worksheet).ReadSettings();
            // Every public property except the RiskOffSettings object is compared by Equals, and
            // the property's name is the failure message.
            foreach (var p in typeof(TradeSimulationSettings).GetProperties().Where(p => p.PropertyType != typeof(RiskOffSettings)))
                Assert.True(Equals(p.GetValue(settings), p.GetValue(back)), p.Name);
            // The risk-off settings are compared as text, and Enabled reads back as True.
            Assert.Equal("GLD,TLT WaitForNewEntry True", string.Join(",", back.RiskOffSettings.ExcludedSymbols) + " " + back.RiskOffSettings.ReentryMode + " " + back.RiskOffSettings.Enabled);
            // The null end date formats as nothing, which leaves the trailing space.
            Assert.Equal("T1 List1 2020-03-02 ", $"{wrapper.Tag} {wrapper.GetActualSymbolListName()} {wrapper.GetActualFrom():yyyy-MM-dd} {wrapper.GetActualTo()}");
        }

        [Fact]
        public void SettingsRoundTripThroughThePageControls()
        {
            // Each setting the page's editors hold, away from its default.
            var settings = new TradeSimulationSettings
            {
                UseScriptedEntryAndExitScript = true, Side = Side.Short, EntryBarAndPrice = TradeBar.TradedOnClose, EntryConditionRelativePrice = RelativePrice.Lower,
                ConditionComponent = BarComponent.Low, ConditionPct = 2.5, ExitType = TradeExitCondition.FixedHold, HoldPeriod = 9, ExitBarAndPrice = TradeBar.NextBarOpen,
                ExitOnLastBar = false, UseFirstProfitableOpenStop = true, UseFirstUnprofitableCloseStop = true, UsePriceStopLoss = true, PriceStop = 3,
                UsePercentageStopLoss = true, PercentageStop = 7, UseProfitPriceStop = true, ProfitPriceStop = 4, UseProfitPercentageStop = true, ProfitPercentageStop = 8,
                UseTrailingHighStopLoss = true, TrailingHighPercentage = 12, UseMaxHoldBarsStop = true, MaxHoldBarsStop = 20, UseStopScript = true, StopScript = "Stop.ATR(1.5,2)",
                UseTargetScript = true, TargetScript = "Stop.ATR(3,2)", UseOnlyAvailableEquity = false, UseDollarsPerTrade = false, DollarsPerTrade = 5000, UsePctEquityPerTrade = true,
                PctEquityPerTrade = 2.5, SharesPerTrade = 50, StartingEquity = 25000, UseMaxOpenPostions = true, MaxPositions = 4, CommissionPerSide = 1.5, AllowDuplicates = true,
                ScaleInDuplicates = true, ScaleInPercentage1 = 10, ScaleInPercentage2 = 20, ScaleInPercentage3 = 30, ScaleInPercentage4 = 40, ScaleInPercentage5 = 50,
                RiskFreeRateOfReturn = 4, ComparisonSymbol = "SPY", UseRiskOffRule = true,
            };
            settings.RiskOffSettings = new RiskOffSettings { Enabled = true, ScriptName = "RiskOff", TriggerSymbol = "SPY", ExcludedSymbols = { "GLD", "TLT" }, ReentryMode = RiskOffReentryMode.WaitForNewEntry };
            using (var control = new TradeSimulationSettingsControl())
            {
                // SetControlValues fills the page's editors, and GetControlValues builds a new
                // settings object from them.
                control.SetControlValues(settings);
                var back = control.GetControlValues();
                // The failure message names the property and the value read back.
                foreach (var p in typeof(TradeSimulationSettings).GetProperties().Where(p => p.PropertyType != typeof(RiskOffSettings)))
                    Assert.True(Equals(p.GetValue(settings), p.GetValue(back)), p.Name + " " + p.GetValue(back));
                // Compared as JSON text, so equal contents pass whatever the class's Equals does.
                Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(settings.RiskOffSettings), Newtonsoft.Json.JsonConvert.SerializeObject(back.RiskOffSettings));
            }
            // The script stops turned on start the page's scan of every script's code in the background: it ends
            // here, as a run's end that aborts it in the midst of reading code crashes mono.
            var scanned = (System.Collections.IDictionary)typeof(StopScriptRunner).GetField("declaredLines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            // The script types the background scan must reach. Library items without a type are
            // left out.
            Type[] scripts = JalveVel.Edge.Scripting.ChartScriptLibrary.GetAllScripts(null).Select(i => i.CreateType).Where(t => t != null).ToArray();
            // Locks on StopScriptRunner's private static sync field while checking that every
            // script type is a key of its private declaredLines dictionary.
            Func<bool> done = () => { lock (typeof(StopScriptRunner).GetField("sync", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)) return scripts.All(scanned.Contains); };
            // Polls every 20 ms for up to 60 seconds.
            for (var until = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < until; System.Threading.Thread.Sleep(20)) { }
            // A scan still unfinished after 60 seconds fails the test.
            Assert.True(done());
        }

        [Fact]
        public void PastedSettingsUnderTheConfigurationNamesReadAsTheSettingsSheetReadsThem()
        {
            // The names and units of the exported simulation configuration: percentages as fractions.
            var parsed = JalveVel.ScriptCompilation.AISimulationParser.Parse("[Settings]\nEntryBar = NextBarOpen\nInitialEquity = 50000\nUseFixedHoldPeriod = true\n" +
                "Percentage Stop = 0.05\nUseMaxOpenPositions: true\nMarketTimingSymbol = SPY\nHoldPeriod = 7\n[Script]\nLongEntryEvent := C > O;\n");
            // Only the [Settings] section is applied here; the script section plays no part.
            var s = JalveVel.ScriptCompilation.AISimulationParser.ApplySettings(parsed.Settings);
            // UseFixedHoldPeriod = true selects the fixed hold exit.
            Assert.Equal(TradeExitCondition.FixedHold, s.ExitType);
            // InitialEquity maps to StartingEquity and the fraction 0.05 to a PercentageStop of 5.
            // UseMaxOpenPositions, written with a colon, maps to UseMaxOpenPostions, and
            // MarketTimingSymbol to the risk-off trigger symbol.
            Assert.Equal("NextBarOpen 50000 5 True SPY 7", $"{s.EntryBarAndPrice} {s.StartingEquity} {s.PercentageStop} {s.UseMaxOpenPostions} {s.RiskOffSettings.TriggerSymbol} {s.HoldPeriod}");
        }

        [Fact]
        public void FromTheMainWindowThePageRunsTheScanAndShowsTradesSummaryAndEquity()
        {
            // A root of its own for each run, deleted in finally.
            string root = Path.Combine(Path.GetTempPath(), "JalveVelSim-" + Guid.NewGuid().ToString("N"));
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            // Starter files are deployed under the new roots before the licence and settings are
            // set.
            DeploymentHelper.DeployUserStarterFiles();
            JalveVel.Licensing.Licenser.License = new JalveVel.Licensing.LicensePermanentFull();
            Properties.Settings.Default.Reload();
            // The flag is set after Reload, so the reload does not undo it.
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            // A user list of AAA whose cached snapshot holds its bars; ScanTestRise (ScanTests)
            // gives events on 01-02 and 01-04.
            new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "A") }, null) { Name = "Sim" }.Save();
            // The saved list is found by display name among all lists.
            SymbolList list = SymbolListManager.Instance.GetAllSymbolLists().Single(l => l.DisplayName == "Sim");
            Directory.CreateDirectory(Path.GetDirectoryName(list.CacheFilename));
            // A #Symbol header, then one bar per line: symbol, date, open, high, low, close,
            // volume. These are the closes 10, 11, 10, 12, 12 of the TaskTradeSimulation test.
            File.WriteAllLines(list.CacheFilename, new[] { "#Symbol=AAA,A", "AAA,2024-01-01,10,10,10,10,1000", "AAA,2024-01-02,10,11,10,11,1000",
                "AAA,2024-01-03,12,12,10,10,1000", "AAA,2024-01-04,10,12,10,12,1000", "AAA,2024-01-05,13,13,12,12,1000" });
            // A message box would stop the run: it is closed and its caption kept, as are the
            // faults of the window's events.
            var messages = new List<string>();
            // Runs on every idle: each modal form is recorded by caption and closed. ToList copies
            // the forms first because closing one changes OpenForms.
            EventHandler close = (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { messages.Add(f.Text); f.Close(); } };
            // Exceptions thrown in the window's event handlers are collected here instead of being
            // shown in a dialog.
            System.Threading.ThreadExceptionEventHandler fault = (s, e) => messages.Add(e.Exception.ToString());
            Application.Idle += close;
            Application.ThreadException += fault;
            var form = new JalveVel.UI.JalveVelForm();
            // The tab pages are emptied as the window closes, so the singleton pages can move to a
            // later test's window.
            form.FormClosing += (s, e) => { foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages) tab.Controls.Clear(); };
            try
            {
                form.Show();
                Application.DoEvents();
                var ee = JalveVel.UI.EntriesAndExitsUserControl.Instance;
                ee.SetSelectedSymbolList(list.CompositeKey);
                (ee.DateFrom, ee.DateTo) = (new DateTime(2024, 1, 2), new DateTime(2024, 1, 5));
                // Puts ScanTestRise in the Entries & Exits page's entry designer, and the run
                // scans with it.
                JalveVel.Business.SelectorUIHelper.SetupSelectorUI(ee.EventDesignerEntry, "ScanTestRise", null);
                // Tab index 3 is the trade simulation page.
                form.SetSelectedTabPageIndex(3);
                var page = JalveVel.UI.TradeSimulationUserControl.Instance;
                ((DevExpress.XtraBars.BarBaseButtonItem)JalveVel.Controls.CommandManager.Instance.Commands["RunSimulation"].CommandInstances[0]).PerformClick();
                // Waits up to 60 seconds for the summary workbook to be saved under the user
                // reports folder. A null workbook counts as not yet saved.
                for (var until = DateTime.Now.AddSeconds(60); DateTime.Now < until && page.TradeSimulationModule.TradeSummaryStrategy.Workbook?.FullName.StartsWith(PathResolver.UserReportsDir) != true;)
                    Application.DoEvents();
                Assert.Empty(messages);
                form.SetSelectedTabPageIndex(3); // the run showed its report in the Reports Viewer

                // The page's views, picked from its navigation bar: the trade (in at the next open
                // after 01-02, held to the last bar; the 01-04 event falls while it is open), the
                // summary and the daily equity.
                T show<T>(string link) where T : Control
                {
                    page.Controls.Find(link, true).OfType<Button>().Single().PerformClick();
                    Application.DoEvents();
                    // Finds the view's control by its type name with the first letter lowered plus
                    // "1": WorkbookView gives workbookView1 and ChartControl gives chartControl1.
                    // FirstOrDefault returns null if it is absent.
                    return page.Controls.Find("groupControlView", true).Single().Controls.OfType<JalveVel.Reports.EdgeView>().Single().Controls.Find(typeof(T).Name.Substring(0, 1).ToLower() + typeof(T).Name.Substring(1) + "1", true).OfType<T>().FirstOrDefault();
                }
                // The trade list view's grid is bound to the list of trades itself.
                var trades = (List<TradeListItem>)page.GetTradeListView().Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().DataSource;
                Assert.Equal("AAA 01-03 12 01-05 12", string.Join(";", trades.Select(t => $"{t.Symbol} {t.EntryDate:MM-dd} {t.EntryPrice} {t.ExitDate:MM-dd} {t.ExitPrice}")));
                var summary = new TSSummaryWrapper(show<SpreadsheetGear.Windows.Forms.WorkbookView>("navBarItemTradeSummary").ActiveWorkbook.Worksheets["Trade Summary"]);
                Assert.Equal(1.0, summary.TradeCountAll.Value);
                var equity = show<DevExpress.XtraCharts.ChartControl>("navBarItemDailyEquity").DataSource;
                Assert.Equal(4, equity.Rows.Count);
                // Checked again: nothing failed and no dialog opened while the views were
                // switched.
                Assert.Empty(messages);
            }
            finally
            {
                // Handlers are removed first, so later tests do not have their dialogs closed or
                // their faults collected here.
                Application.Idle -= close;
                Application.ThreadException -= fault;
                form.Close();
                JalveVel.Licensing.Licenser.License = null;
                PathResolver.UseRoots(null, null);
                // A locked file leaves the folder behind instead of failing the test.
                try { Directory.Delete(root, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void ThePagesReportNamesTheListItsRunUsedWhenTheUserPicksAnotherDuringTheRun()
        {
            string root = Path.Combine(Path.GetTempPath(), "JalveVelSim-" + Guid.NewGuid().ToString("N"));
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            JalveVel.Licensing.Licenser.License = new JalveVel.Licensing.LicensePermanentFull();
            Properties.Settings.Default.Reload();
            Properties.Settings.Default.FirstRunDataSetupComplete = true;
            // The run's list VS holds AAA's bars (ScanTestRise gives an event on 01-02); VSX is picked while it runs.
            foreach (string name in new[] { "VS", "VSX" })
                new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "A") }, null) { Name = name }.Save();
            SymbolList vs = SymbolListManager.Instance.GetAllSymbolLists().Single(l => l.DisplayName == "VS");
            SymbolList vsx = SymbolListManager.Instance.GetAllSymbolLists().Single(l => l.DisplayName == "VSX");
            Directory.CreateDirectory(Path.GetDirectoryName(vs.CacheFilename));
            // Only VS gets cached bars, 01-01 to 01-03. The closes 10, 11, 10 give one event, on
            // 01-02.
            File.WriteAllLines(vs.CacheFilename, new[] { "#Symbol=AAA,A", "AAA,2024-01-01,10,10,10,10,1000", "AAA,2024-01-02,10,11,10,11,1000", "AAA,2024-01-03,12,12,10,10,1000" });
            var messages = new List<string>();
            // The same modal-closing idle handler as the test above, without a ThreadException
            // handler.
            EventHandler close = (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { messages.Add(f.Text); f.Close(); } };
            Application.Idle += close;
            var form = new JalveVel.UI.JalveVelForm();
            form.FormClosing += (s, e) => { foreach (TabPage tab in form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages) tab.Controls.Clear(); };
            // Both singletons are taken before Show, because the handler below needs ee.
            var ee = JalveVel.UI.EntriesAndExitsUserControl.Instance;
            var page = JalveVel.UI.TradeSimulationUserControl.Instance;
            // The user picks VSX while the simulation's worker is under way.
            EventHandler<StrategyCompletedEventArgs> pick = (s, e) => form.Invoke((() => ee.SetSelectedSymbolList(vsx.CompositeKey)));
            page.TradeSimulationModule.TradeSimulationStrategy.completed += pick;
            try
            {
                form.Show();
                Application.DoEvents();
                ee.SetSelectedSymbolList(vs.CompositeKey);
                (ee.DateFrom, ee.DateTo) = (new DateTime(2024, 1, 2), new DateTime(2024, 1, 3));
                JalveVel.Business.SelectorUIHelper.SetupSelectorUI(ee.EventDesignerEntry, "ScanTestRise", null);
                form.SetSelectedTabPageIndex(3);
                ((DevExpress.XtraBars.BarBaseButtonItem)JalveVel.Controls.CommandManager.Instance.Commands["RunSimulation"].CommandInstances[0]).PerformClick();
                // Waits up to 60 seconds for the report to be saved under the user reports folder.
                for (var until = DateTime.Now.AddSeconds(60); DateTime.Now < until && page.TradeSimulationModule.TradeSummaryStrategy.Workbook?.FullName.StartsWith(PathResolver.UserReportsDir) != true;)
                    Application.DoEvents();
                Assert.Empty(messages);
                // The page now shows VSX, the list picked during the run.
                Assert.Equal(vsx.CompositeKey, ee.SelectedSymbolList.CompositeKey);
                // Reopened from the saved file, so the check reads what was written rather than
                // the book in memory.
                IWorkbook saved = Factory.GetWorkbook(page.TradeSimulationModule.TradeSummaryStrategy.Workbook.FullName);
                // The ER_SYMBOLLIST name's comment holds VS's key, the list the run started with,
                // not VSX.
                Assert.Equal(vs.CompositeKey, saved.Names["ER_SYMBOLLIST"]?.Comment);
            }
            finally
            {
                // Unhooked, so the singleton strategy does not switch lists in later runs.
                page.TradeSimulationModule.TradeSimulationStrategy.completed -= pick;
                Application.Idle -= close;
                form.Close();
                JalveVel.Licensing.Licenser.License = null;
                PathResolver.UseRoots(null, null);
                try { Directory.Delete(root, true); } catch (IOException) { }
            }
        }
    }
}

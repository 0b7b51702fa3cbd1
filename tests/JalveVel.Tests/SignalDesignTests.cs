using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Selectors;
using JalveVel.Licensing;
using JalveVel.Reports;
using JalveVel.Business;
using SpreadsheetGear;
using Xunit;

namespace JalveVel.Tests
{
    // The Signal Design of the Entries & Exits page and what the scan, the reports and the trade
    // simulation make of its scripts, over bars the test writes.
    public class SignalDesignTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JalveVelSignals-" + Guid.NewGuid().ToString("N"));

        public SignalDesignTests()
        {
            PathResolver.UseRoots(Path.Combine(root, "LocalAppData"), Path.Combine(root, "Documents"));
            DeploymentHelper.DeployUserStarterFiles();
            Licenser.License = new LicensePermanentFull();
        }

        public void Dispose()
        {
            Licenser.License = null;
            PathResolver.UseRoots(null, null);
            Providers.ConfigurationFilename = null;
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // AAA closes one a weekday from 2024-01-01 (01-08 the sixth): rises on 01-02, 01-04 and 01-05.
        static SymbolList list() => ReportTaskTests.withBars(new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "AAA") }, null),
            new Dictionary<string, double[]> { ["AAA"] = new double[] { 10, 11, 10, 12, 13, 12 } });

        // A My Scripts script (as Paste Script's Save and Use leaves it) double-clicked or pasted
        // into the Signal Design.
        [Fact]
        public void AMyScriptsScriptIsPlacedInTheSignalDesignAsAChartScript()
        {
            Assert.Null(AdHocScriptCompiler.SaveToMyScripts(ScriptTextParser.Parse("Up", "LongEntryEvent : C > REF(C, 1);")));
            DesignerCodeLibraryItem item = ChartScriptLibrary.GetAllScripts(null).Single(s => s.CreateType.FullName == "FML.My.Up");
            Assert.Equal(DesignerCodeCategory.UserScript, item.Category);
            using (var design = new SelectorDesigner())
            {
                design.SetLibraryItem(item);
                var selector = Assert.IsType<ChartScriptSelector>(design.PrototypeDesigner.Prototype);
                Assert.Equal(item.CreateType, ChartScriptLibrary.GetFormulaByName(selector.ScanFormulaString).GetType());
            }
        }

        // A candle pattern picked in the page's selector library becomes the Signal Design's
        // candle pattern selector.
        [Fact]
        public void ACandlePatternOfTheSelectorLibraryGivesTheCandlePatternSelector()
        {
            using (var picker = new CodeSelectorPicker())
            using (var design = new SelectorDesigner())
            {
                ListView shown = picker.Controls.OfType<ListView>().Single();
                _ = shown.Handle; // shown on the page, where a row can be selected
                ListViewItem row = shown.Items.Cast<ListViewItem>().Single(i => i.Text == "Doji");
                Assert.Equal("Candle Patterns", row.Group.Header);
                row.Selected = true;
                DesignerCodeLibraryItem item = picker.SelectedLibraryItem;
                Assert.True(item.IsSeriesSelector);
                design.SetLibraryItem(item);
                Assert.IsType<CandleSelectorControl>(design.PrototypeDesigner);
                Assert.IsType<JalveVel.Edge.TechnicalAnalysis.Doji>(Assert.IsType<CandleFunctionSelector>(design.PrototypeDesigner.Prototype).CandleFunction);
            }
        }

        // The paste dialogs and the scan take the same output as the script's entry events.
        [Fact]
        public void AScriptsOutputNamedLongEntryEventGivesTheEventsWhereItIsTrue()
        {
            const string code = "LongEntryEvent : C > REF(C, 1);";
            Assert.Equal((true, false), ScriptTextParser.DetectEventTypes(code));
            AdHocScriptCompiler.RegisterAsHiPri(AdHocScriptCompiler.Compile(ScriptTextParser.Parse("Rises", code)));
            SymbolList symbols = list();
            var task = new TaskDesignProcessor
            {
                SelectorSettings = new SelectorSettings
                {
                    BaseFilterPrototype = new ChartScriptSelector { ScanFormulaString = "My.Rises" }, RuntimeSymbols = symbols.GetRuntimeSymbols(),
                    DataManager = symbols.GetDataManager(), SimulationDates = new SimulationDateCollection(new DateTime(2024, 1, 1), new DateTime(2024, 1, 8)),
                },
            };
            task.TaskStart(null);
            Assert.Equal(new[] { "01-02", "01-04", "01-05" }, task.SeriesResults.Select(ed => ed.Date.ToString("MM-dd")));
            Assert.True(task.SeriesResults.ScriptedEntryEvents);
        }

        // A value, a comment or a reference of the name is no entry-event output for Paste Script;
        // an output tagged with it is one.
        [Fact]
        public void PasteScriptAnnouncesEntryEventsOnlyForAnOutputTheScanTakes()
        {
            using (var form = new PasteScriptForm("LongEntryEvent := C > REF(C, 1); // LongEntryEvent\nUp : LongEntryEvent;", "Rises"))
            {
                form.Show();
                ((DevExpress.XtraEditors.SimpleButton)typeof(PasteScriptForm).GetField("btnUseNow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(form.HasEntryEvents);
            }
            Assert.Equal((true, false), ScriptTextParser.DetectEventTypes("Up : C > REF(C, 1), COLORRED, LONGENTRYEVENT;"));
        }

        // A Last Bar Values report on the same list leaves its dates on the price files' data.
        [Fact]
        public void ASimulationReadsItsOwnDatesAfterAReport()
        {
            string prices = Directory.CreateDirectory(Path.Combine(PathResolver.UserDocumentsRoot, "Price Data")).FullName;
            File.WriteAllLines(Path.Combine(prices, "AAA.csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(new[] { 10, 11, 10, 12, 13, 12 }
                .Select((c, i) => $"{new DateTime(2024, 1, i < 5 ? 1 + i : 8):yyyy-MM-dd},{c},{c + 1},{c - 1},{c},1000")));
            Providers.ConfigurationFilename = null; // the price files of this test's documents
            SymbolList symbols = new InMemorySymbolList(new List<SymbolInfo> { new SymbolInfo("AAA", "AAA") }, null);
            string simulate()
            {
                var task = new TaskTradeSimulation(new TradeSimulationSettings { EntryScript = "ScanTestRise", ExitType = TradeExitCondition.Time, HoldPeriod = 1, ExitBarAndPrice = TradeBar.CurrentBar })
                { SymbolList = symbols, SaveToFile = false, From = new DateTime(2024, 1, 1), To = new DateTime(2024, 1, 8) };
                task.TaskStart();
                return string.Join(";", task.TradeList.Select(t => $"{t.EntryDate:MM-dd} {t.ExitDate:MM-dd}"));
            }
            string before = simulate();
            Assert.Equal("01-03 01-04;01-05 01-08", before);
            new ExcelLastBarEventsTask(ExcelReportsHelper.GetReadOnlyWorkbook(Path.Combine(PathResolver.SystemExcelTemplatesDir, "Last Bar Values.xlsx")))
            { SymbolList = symbols, InputReportDate = new DateTime(2024, 1, 3) }.TaskStart(null);
            Assert.Equal(before, simulate());
        }

        // A batch sheet without ER_SETTING_HEADER_RANGE but with "Setting Name" in B2 is read by
        // that column: each column right of it with a Tag is one configuration, the last one too.
        [Fact]
        public void ABatchSheetWithoutItsHeaderNameIsReadByItsSettingNameColumn()
        {
            IWorksheet sheet = Factory.GetWorkbook().Worksheets[0];
            sheet.Cells["B2"].Value = "Setting Name";
            sheet.Cells["B3"].Value = "Tag";
            sheet.Cells["C3"].Value = "A";
            sheet.Cells["D3"].Value = "B";
            Assert.Equal("A,B", string.Join(",", new TSBatchConfigWorksheetWrapper(sheet).GetTradeSimulationSettings().Select(s => s.Tag)));
        }

        // Export Settings to Excel: every setting comes back from the batch as it was, and nothing
        // of the template's sample configuration stays.
        [Fact]
        public void AnExportedConfigurationReadsBackWholeAndAlone()
        {
            var settings = new TradeSimulationSettings
            {
                Tag = "Mine", EntryScript = "RH_IRB_UP", Side = Side.Short, EntryBarAndPrice = TradeBar.TradedOnClose, ConditionPct = 2.5, ExitType = TradeExitCondition.BarsFromEntry,
                HoldPeriod = 9, UsePercentageStopLoss = true, PercentageStop = 7, UseStopScript = true, StopScript = "Stop.ATR(1.5,2)", UseDollarsPerTrade = false,
                UseSharesPerTrade = true, SharesPerTrade = 50, StartingEquity = 25000, CommissionPerSide = 1.5, UseMaxOpenPostions = true, MaxPositions = 4,
                ScaleInPercentage2 = 50, RiskFreeRateOfReturn = 4, UseSimulationDates = true, SimulationStartDate = new DateTime(2020, 3, 2), UseRiskOffRule = true,
            };
            settings.RiskOffSettings.ExcludedSymbols.AddRange(new[] { "GLD", "TLT" });
            IWorkbook book = TradeSimSettingsBatchExporter.CreateBatchConfigWorkbook(settings, false);

            var back = Assert.Single(new TSBatchConfigWorksheetWrapper(book.Worksheets["Simulation Settings"]).GetTradeSimulationSettings());
            foreach (var p in typeof(TradeSimulationSettings).GetProperties().Where(p => p.PropertyType != typeof(JalveVel.Reports.Stop.RiskOffSettings)))
                Assert.True(Equals(p.GetValue(settings), p.GetValue(back)), p.Name + " " + p.GetValue(back));
            Assert.Equal("GLD,TLT", string.Join(",", back.RiskOffSettings.ExcludedSymbols));
            Assert.Null(TSScriptsWorksheetWrapper.TryGetScriptsWorksheet(book));
            Assert.DoesNotContain(book.Worksheets["Simulation Settings"].UsedRange.Cast<IRange>(), c => c.Text.Contains("Rise"));
        }
    }
}

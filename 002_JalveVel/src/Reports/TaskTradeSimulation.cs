/*
 * Runs a whole trade simulation from a TradeSimulationSettings without any page. It picks the
 * price data and symbols, then scans for entries with TaskDesignProcessor, and also for exits when
 * the exits are events. The scans go to TradeSimulationStrategy, and its TradeSummaryStrategy
 * provides the report workbook. The symbol list and dates actually used are written on the
 * workbook's Simulation Settings sheet before it is saved. From, To, the symbols and DataManager
 * are read once, at the start of DoTask.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Selectors;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// A trade simulation run as a task, from its settings alone (the batch, walk-forward and
    /// template reports): scans the symbols with the entry script (and the exit script when the
    /// exits are events), simulates the trades from From to To and leaves the simulation
    /// workbook in ReportWorkbook, saved to ReportFilename unless SaveToFile is off.
    /// </summary>
    public class TaskTradeSimulation : TaskBase
    {
        private readonly TradeSimulationSettings settings;

        public TaskTradeSimulation(TradeSimulationSettings settings)
        {
            this.settings = settings;
        }

        protected override string DisplayName => "Trade Simulation " + settings.Tag;

        public SymbolList SymbolList { get; set; }

        /// <summary>The symbols simulated; the symbol list's when null.</summary>
        public HashSet<string> inclusionSymbols { get; set; }

        public DateTime From { get; set; } = DateTime.Today.AddYears(-1);

        public DateTime To { get; set; } = DateTime.Today;

        public bool IncludeDailyEquity { get; set; } = true;

        public bool SaveToFile { get; set; } = true;

        /// <summary>The folder the report is saved in; the user's reports folder when empty.</summary>
        public string InputReportFolder { get; set; }

        public IWorkbook ReportWorkbook { get; private set; }

        public string ReportFilename { get; private set; }

        /// <summary>The trades of the run.</summary>
        public List<TradeListItem> TradeList { get; private set; }

        /// <summary>The price data; the symbol list's (or the default provider's) when not set.</summary>
        public DataManagerBase DataManager { get; set; }

        protected override bool DoTask()
        {
            // The explicit DataManager wins, then the symbol list's, then the default provider's;
            // with none, the run stops with an exception.
            DataManagerBase dm = DataManager ?? SymbolList?.GetDataManager() ?? Providers.Instance.GetDefaultProvider()?.DataManager;
            if (dm == null)
                throw new InvalidOperationException("The trade simulation has no price data to run on.");
            // With neither inclusionSymbols nor a symbol list the set is empty, and the first
            // scan's Validate throws NoSymbolsMessage.
            HashSet<string> symbols = inclusionSymbols ?? SymbolList?.GetRuntimeSymbols()?.RunList ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // The combined script replaces the entry script only when it is switched on and not
            // blank.
            string entryScript = settings.UseScriptedEntryAndExitScript && !string.IsNullOrWhiteSpace(settings.ScriptedEntryExitScript)
                ? settings.ScriptedEntryExitScript : settings.EntryScript;
            ReportProgress(0, "Scanning for entries");
            TaskDesignProcessor entryScan = scan(dm, symbols, entryScript, settings.EntryRankSelector);

            EventDateCollection exits = entryScan.ScriptedExitEvents;
            bool exitEvents = settings.ExitType == TradeExitCondition.ExitEvent;
            // Exit events from the entry script win. A separate exit scan runs only for event
            // exits, when the entry scan gave none and an ExitScript is set.
            if (exitEvents && exits == null && !string.IsNullOrWhiteSpace(settings.ExitScript))
            {
                ReportProgress(30, "Scanning for exits");
                exits = scan(dm, symbols, settings.ExitScript, settings.ExitRankSelector).SeriesResults;
            }

            var simulation = new TradeSimulationStrategy { Settings = settings, From = From, To = To, InclusionSymbols = symbols };
            // The entry scan's settings go along with its events; the exit scan passes events
            // only.
            simulation.EntryScanInfo = new ScanInfo { Events = entryScan.SeriesResults, Settings = entryScan.SelectorSettings };
            simulation.ExitScanInfo = exits == null ? null : new ScanInfo { Events = exits };
            // The summary is created before the run and its Workbook is read after it.
            var summary = new TradeSummaryStrategy(simulation, new DailyEquityStrategy(simulation)) { IncludeDailyEquity = IncludeDailyEquity };
            ReportProgress(50, "Simulating trades");
            simulation.DoExecuteRootStrategy(progress, dm);

            TradeList = simulation.TradeList;
            ReportWorkbook = summary.Workbook;
            ExcelTask.NameSymbolList(ReportWorkbook, SymbolList);
            // The actuals are written before the save, so the saved file contains them.
            new TSSimulationSettingsWrapper(ReportWorkbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName])
                .ReportActuals(SymbolList?.CompositeKey, From, To);
            if (SaveToFile)
            {
                string folder = string.IsNullOrWhiteSpace(InputReportFolder) ? PathResolver.UserReportsDir : InputReportFolder;
                // The file name is built from the Tag, with characters unfit for a file name
                // turned into '_'.
                ReportFilename = ExcelReportsHelper.SaveExcelReport(ReportWorkbook, FileHelpers.SanitizeFilename($"TradeSimulation_[{settings.Tag}]_", '_'), folder);
                // FullName is set to the saved path, so the workbook in memory names the file it
                // was saved to.
                ReportWorkbook.FullName = ReportFilename;
            }
            // The results go out through TradeList, ReportWorkbook and ReportFilename, not through
            // the return value.
            return false;
        }

        private TaskDesignProcessor scan(DataManagerBase dm, HashSet<string> symbols, string script, string rankSelector)
        {
            // Each scan gets a fresh selector over the same symbols and data, limited to From
            // through To. A blank rank selector means no group filter.
            var selectorSettings = new SelectorSettings
            {
                BaseFilterPrototype = new ChartScriptSelector { ScanFormulaString = script },
                GroupFilterPrototype = string.IsNullOrWhiteSpace(rankSelector) ? null : RankSelectorSerializer.Deserialize(rankSelector),
                RuntimeSymbols = new RuntimeSymbols { RunList = symbols },
                SimulationDates = new SimulationDateCollection(From, To),
                DataManager = dm,
            };
            var processor = new TaskDesignProcessor { SelectorSettings = selectorSettings };
            // Runs synchronously and shares the task's progress, so each scan reports its own 0 to
            // 100 percent.
            processor.TaskStart(progress);
            return processor;
        }
    }
}

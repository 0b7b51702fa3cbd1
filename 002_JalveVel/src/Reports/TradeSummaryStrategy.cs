using System.Collections.Generic;
using System.IO;
using JalveVel.Edge.DataProviders;
using SpreadsheetGear;

namespace JalveVel.Reports
{
    /// <summary>
    /// Turns a trade simulation into its simulation workbook (see TradeSimulationWorkbook): the
    /// summary, the trade list, the daily equity and the settings. The Trade Summary view and the
    /// saved report show this workbook.
    /// </summary>
    public class TradeSummaryStrategy : Strategy
    {
        private const string ComparisonColumn = "ComparisonSymbolData";

        public TradeSummaryStrategy(TradeSimulationStrategy requiredStrategy, DailyEquityStrategy dailyEquityStrategy)
            : base(requiredStrategy)
        {
            DailyEquityStrategy = dailyEquityStrategy;
        }

        private TradeSimulationStrategy TradeSimulationStrategy
        {
            get { return RequiredStrategy as TradeSimulationStrategy; }
        }

        public DailyEquityStrategy DailyEquityStrategy { get; }

        /// <summary>Whether the workbook gets a Daily Equity sheet.</summary>
        public bool IncludeDailyEquity { get; set; } = true;

        /// <summary>The workbook of the last run; null before the first.</summary>
        public IWorkbook Workbook { get; private set; }

        /// <summary>The trades of the last run.</summary>
        public List<TradeListItem> Trades => TradeSimulationStrategy.TradeList;

        protected override void Execute()
        {
            base.Execute();
            ReportProgress(95, "Writing the trade simulation workbook");
            Workbook = TradeSimulationWorkbook.Create(TradeSimulationStrategy.TradeSimulationSettings ?? new TradeSimulationSettings(),
                TradeSimulationStrategy.TradeList, TradeSimulationStrategy.DailyEquity, IncludeDailyEquity);
        }

        /// <summary>A separate copy of the workbook, for a viewer that may change it.</summary>
        public IWorkbook GetWorkbookCopy()
        {
            if (Workbook == null)
                return null;
            using (Stream stream = Workbook.SaveToStream(FileFormat.OpenXMLWorkbook))
            {
                stream.Position = 0;
                return Factory.GetWorkbookSet().Workbooks.OpenFromStream(stream);
            }
        }

        /// <summary>Writes the comparison symbol's values the Daily Equity view overlaid into the workbook.</summary>
        public void UpdateWorkbookWithComparisonData(string symbol)
        {
            TradeSimulationWorkbook.WriteEquityColumn(Workbook, DailyEquityStrategy?.Results, ComparisonColumn);
            setComparisonNote(string.IsNullOrEmpty(symbol) ? null : "Comparison symbol: " + symbol);
        }

        /// <summary>Removes any comparison data from the workbook.</summary>
        public void ClearWorkbookComparisonData()
        {
            TradeSimulationWorkbook.WriteEquityColumn(Workbook, null, ComparisonColumn);
            setComparisonNote(null);
        }

        /// <summary>Notes in the report that the comparison symbol could not be found.</summary>
        public void SetComparisonSymbolError(string symbol)
        {
            TradeSimulationWorkbook.WriteEquityColumn(Workbook, null, ComparisonColumn);
            setComparisonNote($"Comparison symbol '{symbol}' was not found.");
        }

        // The note under the statistics of the Trade Summary sheet.
        private void setComparisonNote(string text)
        {
            IWorksheet summary = Workbook?.Worksheets["Trade Summary"];
            if (summary == null)
                return;
            IName name = summary.Names["TS_COMPARISON_NOTE"];
            IRange cell = name?.RefersToRange;
            if (cell == null)
            {
                cell = summary.Cells[summary.UsedRange.Row + summary.UsedRange.RowCount + 1, 0];
                summary.Names.Add("TS_COMPARISON_NOTE", "=" + cell.GetAddress(true, true));
            }
            cell.Value = text;
        }
    }
}

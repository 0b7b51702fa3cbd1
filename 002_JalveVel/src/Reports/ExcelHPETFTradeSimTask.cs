/*
 * Runs a batch of trade simulations, one for each settings row read from the template's Strategies
 * sheet, and writes each run's summary figures as one row of the BatchReport sheet. DoExcelTask
 * passes the template to createExcelWorkbook. That method first compiles the scripts embedded in
 * the workbook and then reads the settings. It takes one shared date range from Template Info and
 * gives SymbolList and InputInclusionSymbols to every TaskTradeSimulation. Each simulation saves
 * its own report file, which is reopened to read its Trade Summary sheet. Afterwards the Template
 * Info sheet is removed and the template is saved as the report.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using SpreadsheetGear;
using System;
using System.Collections.Generic;

namespace JalveVel.Reports
{
    internal class ExcelHPETFTradeSimTask : ExcelTask
    {
        // -------------------------------------------------------------------------------------

        internal ExcelHPETFTradeSimTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        /// <summary>
        /// Handed unchanged to every simulation as its inclusionSymbols, with no null check here.
        /// </summary>
        public HashSet<string> InputInclusionSymbols
        {
            get;
            set;
        }

        // -------------------------------------------------------------------------------------

        protected override string DisplayName => "Excel Report";

        // -------------------------------------------------------------------------------------

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        // -------------------------------------------------------------------------------------

        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            IWorksheet strategyWorksheet = templateWorkbook.Worksheets["Strategies"];
            // Compiles and registers the workbook's embedded scripts once per report, before the
            // loop below starts any simulation.
            EmbeddedScriptCompiler.CompileAndRegisterFromWorkbook(templateWorkbook, true);
            ExcelReportsHelper excelTaskHelper = new ExcelReportsHelper();
            TSBatchConfigWorksheetWrapper tsWrapper = new TSBatchConfigWorksheetWrapper(strategyWorksheet);
            List<TradeSimulationSettings> tsSettingsList = tsWrapper.GetTradeSimulationSettings();

            IWorksheet settingsWorksheet = templateWorkbook.Worksheets["Template Info"];
            DateTime? fromDate = ExcelReportsHelper.GetCellDate(settingsWorksheet.Range["ER_SETTING_FROM"]);
            DateTime? toDate = ExcelReportsHelper.GetCellDate(settingsWorksheet.Range["ER_SETTING_TO"]);

            IWorksheet batchWorksheet = templateWorkbook.Worksheets["BatchReport"];
            int currentRow = batchWorksheet.Range["STRATEGY_NAME"].Row;
            // The block runs from the STRATEGY_NAME cell across to the PCT_W column, with one row
            // per strategy. For example, four settings give four rows starting at the
            // STRATEGY_NAME row.
            IRange fillRange = batchWorksheet.Range[batchWorksheet.Range["STRATEGY_NAME"].Row, batchWorksheet.Range["STRATEGY_NAME"].Column, batchWorksheet.Range["STRATEGY_NAME"].Row + tsSettingsList.Count - 1, batchWorksheet.Range["PCT_W"].Column];
            // A one-row block is just the template row, so FillDown runs only when there are two
            // or more strategies.
            if (fillRange.RowCount > 1)
            {
                fillRange.FillDown(); // fill to enable named ranges
            }

            // Loop through strategies, creating a summary in the batch report.
            foreach (TradeSimulationSettings tsSettings in tsSettingsList)
            {
                TaskTradeSimulation task = new TaskTradeSimulation(tsSettings);
                task.SymbolList = SymbolList;
                task.inclusionSymbols = InputInclusionSymbols;
                // Both settings cells must hold dates, because Nullable.Value throws
                // InvalidOperationException when GetCellDate returned null.
                task.From = fromDate.Value;
                task.To = toDate.Value;
                // The result file is opened straight after TaskStart, so the simulation's
                // ReportFilename must already be set when TaskStart returns.
                task.TaskStart(progress);

                TSSummaryWrapper tsSummary = new TSSummaryWrapper(Factory.GetWorkbook(task.ReportFilename).Worksheets["Trade Summary"]);
                // currentRow starts at the STRATEGY_NAME row and moves down one row per strategy,
                // so the output rows follow the order of the settings list. Each value goes in the
                // column of its named header cell.
                batchWorksheet.Range[currentRow, batchWorksheet.Range["STRATEGY_NAME"].Column].Value = tsSettings.Tag;
                batchWorksheet.Range[currentRow, batchWorksheet.Range["NUM_T"].Column].Value = tsSummary.TradeCountAll.Value;
                batchWorksheet.Range[currentRow, batchWorksheet.Range["AVG_T_PCT"].Column].Value = tsSummary.AvgProfitPctAll.Value;
                batchWorksheet.Range[currentRow, batchWorksheet.Range["AVG_COL_LENGTH"].Column].Value = tsSummary.TradeLengthAvg.Value;
                batchWorksheet.Range[currentRow, batchWorksheet.Range["PCT_W"].Column].Value = tsSummary.TradePctWin.Value;
                currentRow++;
            }

            // Template Info is read above for the dates, so it is removed only after the loop has
            // finished.
            ExcelReportsHelper.RemoveTemplateInfoSheet(templateWorkbook);

            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        // -------------------------------------------------------------------------------------
    }
}

/*
 * Runs every trade simulation listed in the template workbook's own settings sheet and writes one
 * row of headline statistics per run into its Performance Report sheet. The data area is sized to
 * the number of entries first, and rows are then filled in the same order as the settings list.
 * Each run's report workbook is reopened from disk, tagged and resaved before its Trade Summary
 * figures are copied. Finally, the Template Info sheet is removed and the template is saved as the
 * report.
 */
using JalveVel.Business;
using JalveVel.Core;
using JalveVel.Edge;
using SpreadsheetGear;
using ValueType = SpreadsheetGear.ValueType;
using System;
using System.Collections.Generic;


namespace JalveVel.Reports
{
    class TSSelfContainedTemplate : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }
        internal TSSelfContainedTemplate(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {

        }

        protected override string DisplayName
        {
            get { return "Excel Report"; }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }


        private string createExcelWorkbook(SpreadsheetGear.IWorkbook templateWorkbook)
        {
            ReportProgress(0, @"Creating Spreadsheet", 0);

            IWorksheet tsWorksheet = templateWorkbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName];


            // Scripts embedded in this same workbook are compiled and registered before any
            // simulation runs.
            EmbeddedScriptCompiler.CompileAndRegisterFromWorkbook(templateWorkbook, true);

            var helper = new ExcelReportsHelper();
            TSBatchConfigWorksheetWrapper configWrapper = new TSBatchConfigWorksheetWrapper(tsWorksheet);
            List<TradeSimulationSettings> tsSimSettings = configWrapper.GetTradeSimulationSettings();

            IWorksheet perfWorksheet = templateWorkbook.Worksheets["Performance Report"];
            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(perfWorksheet);
            // Covers rows 0 to Count − 1, so three entries give a three-row area starting at the
            // first data row.
            IRange r = dataFillRange[0, 0, tsSimSettings.Count - 1, dataFillRange.ColumnCount - 1];

            if (r.RowCount > 1)
            {
                // Copies the first row's contents down when more than one row is needed; a single
                // row is left as it is.
                r.FillDown();
            }
            // The workbook-level name ER_DATA is set to the absolute, sheet-qualified R1C1 address
            // of the sized area.
            perfWorksheet.Workbook.Names.Add("ER_DATA", "=" + r.GetAddress(true, true, ReferenceStyle.R1C1, true, null));


            var wsInfo = templateWorkbook.Worksheets["Template Info"];
            IRange FromRange = ExcelReportsHelper.TryGetNamedRange(wsInfo, "ER_SETTING_FROM");
            IRange ToRange = ExcelReportsHelper.TryGetNamedRange(wsInfo, "ER_SETTING_TO");

            // A missing date falls back further down to the year ending today.
            DateTime? from = ExcelReportsHelper.GetCellDate(FromRange);
            DateTime? to = ExcelReportsHelper.GetCellDate(ToRange);

            IRange outputFolderRange = ExcelReportsHelper.TryGetNamedRange(wsInfo, "ER_SETTING_FOLDER");
            // Defaults to the user reports directory; a defined ER_SETTING_FOLDER replaces it with
            // the cell's displayed text.
            string outputFolder = JalveVel.Core.PathResolver.UserReportsDir;
            if (outputFolderRange != null)
            {
                outputFolder = outputFolderRange.Text;
            }       
        

            // Rows advance by one per entry from the first data row, in settings-list order.
            int currentRow = r.Row;
            foreach (var item in tsSimSettings)
            {
                //If a symbol list is passed we have to pass it into the task..                
                var task = new TaskTradeSimulation(item);
                task.inclusionSymbols = inclusionSymbols;
                task.SymbolList = this.SymbolList;

                // Every run writes its report into the same folder as the summary.
                task.InputReportFolder = outputFolder;

                task.From = from.HasValue ? from.Value : DateTime.Today.AddYears(-1);
                task.To = to.HasValue ? to.Value : DateTime.Today;

                task.TaskStart(progress);
                // The run's report is reopened from its saved path, so the tag is written and
                // saved back into that file.
                var templateWB = Factory.GetWorkbook(task.ReportFilename);
                // Now we have to add the unique tag to the file created in trade simulation
                addTag(templateWB, item.Tag);

                templateWB.Save();
                var template = new TSSummaryWrapper(templateWB.Worksheets["Trade Summary"]);

                // Each statistic is written only when the sheet defines its named column;
                // statistics without a named column are skipped.
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "STRATEGY_NAME") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["STRATEGY_NAME"].Column].Value = item.Tag;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "NUM_T") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["NUM_T"].Column].Value = template.TradeCountAll.Value;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "AVG_T_PCT") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["AVG_T_PCT"].Column].Value = template.AvgProfitPctAll.Value;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "AVG_COL_LENGTH") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["AVG_COL_LENGTH"].Column].Value = template.TradeLengthAvg.Value;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "PCT_W") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["PCT_W"].Column].Value = template.TradePctWin.Value;


                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "AVG_COL_MFEP") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["AVG_COL_MFEP"].Column].Value = template.MFEPAverage.Value;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "MIN_COL_MFEP") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["MIN_COL_MFEP"].Column].Value = template.MFEPMin.Value;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "MAX_COL_MFEP") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["MAX_COL_MFEP"].Column].Value = template.MFEPMax.Value;

                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "AVG_COL_MAEP") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["AVG_COL_MAEP"].Column].Value = template.MAEPAverage.Value;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "MIN_COL_MAEP") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["MIN_COL_MAEP"].Column].Value = template.MAEPMin.Value;
                if (ExcelReportsHelper.TryGetNamedRange(perfWorksheet, "MAX_COL_MAEP") != null) perfWorksheet.Range[currentRow, perfWorksheet.Range["MAX_COL_MAEP"].Column].Value = template.MAEPMax.Value;

                currentRow++;
            }

            ExcelReportsHelper.RemoveTemplateInfoSheet(templateWorkbook);
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook, "BatchRunTradeSimulationSummaryReport", outputFolder);


        }

        /// <summary>
        /// Writes the tag into the first empty cell of the second column of the Tags sheet's
        /// ER_DATA range. Nothing is written if the sheet is absent or no cell in that column is
        /// empty.
        /// </summary>
        private void addTag(IWorkbook tradeSimWorkbook, string tagValue)
        {
            // Tag data is stored in this worksheet
            var tagWS = tradeSimWorkbook.Worksheets["Tags"];
            if (tagWS != null)
            {
                int colOffset = 1;
                IRange r = tagWS.Names["ER_DATA"].RefersToRange;
                for (int i = 0; i < r.RowCount; i++)
                {
                    // We look for the first cell that is empty...
                    var currentCell = r[i, colOffset];
                    if (currentCell.ValueType == ValueType.Empty)
                    {
                        currentCell.Value = tagValue;
                        break;
                    }
                }
            }
        }


    }
}

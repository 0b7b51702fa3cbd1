/*
 * Builds a correlation matrix report on the template's "Values" sheet. A template block of columns
 * is copied once per symbol. An ExcelLastBarEventsTask then runs on the same workbook with saving
 * off to fill the data, and each data row gets colour scales. Titles that include the bar count
 * from the "Template Info" sheet are written, and the Values sheet is selected before saving.
 */
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Core;

namespace JalveVel.Reports
{
    internal class ExcelCorrelationMatrixTask : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }
        internal ExcelCorrelationMatrixTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
        }

        protected override string DisplayName => "Correlation Matrix Task";

        public override Version MinRequiredTemplateLicense
        {
            get
            {
                // Templates must carry at least version 2015.9 to run this report.
                return new Version(2015, 9);
            }
        }
        public DateTime ReportDate { get; set; }

        protected override bool DoExcelTask()
        {
            this.ReportFilename = createExcelWorkbook(this.templateWorkbook);
            return false;
        }

        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            this.ReportProgress(0, "Creating Spreadsheet", 0.0);
            ExcelReportsHelper excelHelper = new ExcelReportsHelper();
            INames names = templateWorkbook.Names;

            IWorksheet valuesSheet = templateWorkbook.Worksheets["Values"];
            repeatGroupForEachSymbol(valuesSheet, inclusionSymbols);

            // The nested task shares this workbook and runs with this task's progress reporter;
            // SaveReport is false so only this task saves the file.
            ExcelLastBarEventsTask task = new ExcelLastBarEventsTask(templateWorkbook)
            {
                InputInclusionSymbols = inclusionSymbols,
                InputReportDate = Convert.ToDateTime(this.ReportDate),
                SymbolList = SymbolList,
                SaveReport = false
            };
            ((TaskBase)task).TaskStart(this.progress);
            formatData(valuesSheet);
            string barsCountSetting = ExcelReportsHelper.TryGetNamedRange(templateWorkbook.Worksheets["Template Info"], "ER_SETTING_BARS").Text;
            string title = String.Format("Correlation Matrix ({0} Bar Correlation)", barsCountSetting);
            valuesSheet.Range["$E$1"].Value = title;
            string titleHere = String.Format("Shows the {0} bar correlation of every stock in your symbol list vs. every other stock in the list", barsCountSetting);
            valuesSheet.Range["$E$2"].Value = titleHere;
            ((ISheet)valuesSheet).Select();
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        private static void formatData(IWorksheet worksheet)
        {
            IRange dataRange = ExcelReportsHelper.GetDataFillRange(worksheet);
            int start = dataRange.Row;
            // end is the row just past the data range: data in rows 5 to 14 (RowCount 10) gives
            // end 15, so each data row is visited.
            int end = dataRange[dataRange.RowCount, 0].Row;
            for (int i = start; i < end; i++)
            {
                try
                {
                    // Runs from column index 4 (E) to the last data column; a failure on one row
                    // is logged at debug level and the remaining rows are still formatted.
                    IRange range = worksheet.Range[i, 4, i, dataRange[0, dataRange.ColumnCount - 1].Column];
                    ExcelReportsHelper.FormatDataRangeUsingColorScale(range, 136, 0.7, 1.0, false);
                    ExcelReportsHelper.FormatDataRangeUsingColorScale(range, 357, -1.0, -0.7, true);
                }
                catch (Exception ex)
                {
                    Log.Debug(ex, "Formatting Exception");
                }
            }
        }

        /// <summary>
        /// Copies the ER_REPEAT_COLS block once per symbol and writes each symbol into the cell at
        /// ER_REPEAT_SYM's offset, then deletes the template block. Symbols are handled in reverse
        /// because each insert happens at the same column: for A, B, C, C is inserted first and
        /// then pushed right by B and A, so the final order is A, B, C.
        /// </summary>
        private static void repeatGroupForEachSymbol(IWorksheet worksheet, HashSet<string> symbols)
        {
            List<string> symbolsList = new List<string>(symbols);
            IRange templateRange = worksheet.Range["ER_REPEAT_COLS"];
            IRange templateSym = worksheet.Range["ER_REPEAT_SYM"];
            IRange colInsertRange = templateRange[0, 0].EntireColumn;
            int offsetCol = templateSym.Column - templateRange.Column;
            int offsetRow = templateSym.Row - templateRange.Row;
            IRange headerRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
            for (int i = symbolsList.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < templateRange.ColumnCount; j++)
                {
                    // One column is inserted per template column; each insert shifts the template
                    // and the earlier copies to the right.
                    colInsertRange.Insert();
                }
                // The names are read again because the inserts moved the template cells.
                templateRange = worksheet.Range["ER_REPEAT_COLS"];
                templateSym = worksheet.Range["ER_REPEAT_SYM"];
                IRange templateSym2 = colInsertRange[offsetRow, offsetCol];
                IRange dataRange = ExcelReportsHelper.GetDataFillRange(worksheet);
                templateRange.Copy(colInsertRange, PasteType.All, PasteOperation.None, false, false);
                templateSym2.Value = symbolsList[i];
            }
            templateRange = worksheet.Range["ER_REPEAT_COLS"];
            templateRange.Delete();
        }
    }
}

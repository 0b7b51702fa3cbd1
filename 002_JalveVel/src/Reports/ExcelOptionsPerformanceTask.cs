/*
 * Produces the options performance report: selects the template's "Report" sheet, saves the
 * workbook through ExcelReportsHelper, and records the file name in ReportFilename for the base
 * task.
 */
using SpreadsheetGear;
using System;
using System.Collections.Generic;
namespace JalveVel.Reports {
    class ExcelOptionsPerformanceTask : ExcelTask {
        public HashSet<string> InputInclusionSymbols { get; set; }
        internal ExcelOptionsPerformanceTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }
        protected override String DisplayName {
            get { return "Options Performance Report"; }
        }
        protected override bool DoExcelTask() {
            base.ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }
        private string createExcelWorkbook(IWorkbook templateWorkbook) {
            ReportProgress(0, "Creating Spreadsheet", 0);
            // Selecting the sheet before saving makes it the active one in the saved file.
            templateWorkbook.Worksheets["Report"].Select();
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }
    }
}

/*
 * Produces the statistics report by selecting the template's "Statistics" sheet, so it is the
 * active sheet in the saved file, and then saving the workbook; no cells are written.
 */
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;

using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Core;
using Serilog;

namespace JalveVel.Reports
{
    internal class ExcelChartStatisticsTask : ExcelTask
    {
        public HashSet<string> InputInclusionSymbols { get; set; }
        internal ExcelChartStatisticsTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
        }
        protected override string DisplayName => "Chart Statistics Report";
        /// <summary>
        /// Stores the saved file name in ReportFilename and always returns false.
        /// </summary>
        protected override bool DoExcelTask()
        {
            this.ReportFilename = createExcelWorkbook(this.templateWorkbook);
            return false;
        }

        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            this.ReportProgress(0, "Creating Spreadsheet", 0.0);
            IWorksheet statsSheet = templateWorkbook.Worksheets["Statistics"];

            ((ISheet)statsSheet).Select();
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }
    }
}

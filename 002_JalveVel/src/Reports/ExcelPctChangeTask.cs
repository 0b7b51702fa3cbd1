/*
 * Adapts the base change report to percent change: it supplies the per-cell formula and the column
 * title built from the chosen date cell.
 */
using SpreadsheetGear;
using System;
namespace JalveVel.Reports {
    class ExcelPctChangeTask : ExcelChangeTask {
        public ExcelPctChangeTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }
        protected override String DisplayName {
            get { return "Excel % Change Report"; }
        }
        public override string GetChangeFormula(IRange dateCell) {
            // The formula is in R1C1 notation, and Column is zero-based, hence the +1. For a date
            // in column D (Column 3) this yields "=(Close!RC-Close!RC4)/Close!RC4", the same row's
            // change relative to column D on the Close sheet.
            return string.Format("=(Close!RC-Close!RC{0})/Close!RC{0}", dateCell.Column + 1);

        }

        public override string GetChangeTitle(IRange dateCell) {
            // The date cell must hold a numeric serial date. It is unboxed as double, then
            // converted using the workbook's date system.
            double serialDate = (double)dateCell.Value;
            DateTime asOfDate = dateCell.Worksheet.Workbook.NumberToDateTime(serialDate);
            return string.Format("% Change from {0}", asOfDate.ToShortDateString());
        }


    }
}

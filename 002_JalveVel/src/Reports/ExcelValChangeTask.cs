/*
 * Supplies the inherited change report with a cell formula and a column heading for the change in
 * Close values since a chosen date column.
 */
using DevExpress.XtraEditors;
using SpreadsheetGear;
using System;

namespace JalveVel.Reports
    {
    internal class ExcelValChangeTask : ExcelChangeTask
        {
        internal ExcelValChangeTask(IWorkbook templateWorkbook) 
            : base(templateWorkbook)
            {
            }

        protected override string DisplayName
            {
            get
                {
                return "Excel Value Change Report";
                }
            }

        public override string GetChangeFormula(IRange dateCell)
            {
            // R1C1 columns are one-based while IRange.Column is zero-based, hence the +1; a date
            // cell in column D (index 3) gives =(Close!RC-Close!RC4), the current cell minus that
            // column in the same row.
            return string.Format("=(Close!RC-Close!RC{0})", dateCell.Column + 1);
            }

        public override string GetChangeTitle(IRange dateCell)
            {
            // The cell value must be a number, since it is cast to double and read as a date
            // serial.
            double number = (double)dateCell.Value;
            DateTime date = dateCell.Worksheet.Workbook.NumberToDateTime(number);
            return string.Format("Value Change from {0}", date.ToShortDateString());
            }
        }
    }

/*
 * Runs ExcelLastBarEventsTask on the same template, then builds histograms from the values that
 * task leaves on the "Values" sheet. Each cell of the "ERF_2" range picks a column of the value
 * data. BucketizeRange splits that column, and each bucket's title, upper bound and count go into
 * three rows of "Histogram Data", one bucket per column. Each basis column gets a block of five
 * rows, and the template is saved as the report.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;
using JalveVel.Business;
using JalveVel.Edge;
using SpreadsheetGear.Advanced.Cells;

namespace JalveVel.Reports
{
    class ExcelGoodBadUglyV2Task : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }

        public DateTime ReportDate { get; set; }

        internal ExcelGoodBadUglyV2Task(SpreadsheetGear.IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        override protected string DisplayName
        {
            get { return "Good, Bad, Ugly v2"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version(2016, 9); }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook();
            return false;
        }

        private string createExcelWorkbook()
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            // The nested task works on this same template with saving turned off, so the single
            // save at the end writes both tasks' output.
            ExcelLastBarEventsTask elbTask = new(templateWorkbook)
            {
                InputInclusionSymbols = this.inclusionSymbols,
                InputReportDate = Convert.ToDateTime(ReportDate),
                SymbolList = SymbolList,
                SaveReport = false,
            };
            elbTask.TaskStart(progress);

            IWorksheet valuesSheet = templateWorkbook.Worksheets["Values"];

            SpreadsheetGear.Advanced.Cells.IValues values = (SpreadsheetGear.Advanced.Cells.IValues)templateWorkbook.Worksheets["Histogram Data"];

            IRange basisValuesRange = valuesSheet.Range["ERF_2"];
            IRange valueDataRange = ExcelReportsHelper.GetDataFillRange(valuesSheet);

            int row = 0;
            // Each cell's whole column is intersected with the value data to find the values to
            // bucketize.
            foreach (IRange basisValueColRange in basisValuesRange)
            {
                // Bucket columns start at column 1 of the histogram sheet.
                int col = 1;
                IRange valueColRange = basisValueColRange.EntireColumn.Intersect(valueDataRange);
                if (valueColRange is not null)
                {
                    BucketizerRange bucketCollection = ExcelGoodBadUglyCommon.BucketizeRange(valueColRange);
                    foreach (RangeBucket rangeBucket in bucketCollection.Buckets)
                    {
                        values.SetText(row, col, rangeBucket.Title ?? string.Empty);
                        values.SetNumber(row + 1, col, rangeBucket.UpperBound);
                        values.SetNumber(row + 2, col, rangeBucket.values.Count);
                        col++;
                    }
                }

                // The block advances five rows even when a column has no data, so every basis cell
                // keeps a fixed position.
                row += 5;
            }

            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }
    }
}

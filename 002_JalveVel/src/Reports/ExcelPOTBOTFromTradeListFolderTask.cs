/*
 * Builds the probability sheet from every trade-list workbook in the folder named on the Template
 * Info sheet. Each file goes through the static ExcelPOTBOTCommon.BucketizeFile into one shared
 * dictionary keyed by trade length, so the same length from different files accumulates into the
 * same bucketizers. The POT sheet is then laid out, filled one column per length, pruned of
 * all-zero rows, coloured and saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;
using JalveVel.Business;
using JalveVel.Edge.Scripting;
using JalveVel.Properties;
using JalveVel.Reports;
using System.IO;

namespace JalveVel.Reports
{
    class ExcelPOTBOTFromTradeListFolderTask : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }
        public string tradeSimReportsFolder { get; set; }

        internal ExcelPOTBOTFromTradeListFolderTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
        }

        protected override string DisplayName
        {
            get { return "Probability Of Touch from trade list folder"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version("2015.6"); }
        }

        protected override bool DoExcelTask()
        {
            base.ReportFilename = createExcelWorkbook(base.templateWorkbook);
            return false;
        }

        /// <summary>
        /// Returns the filename from SaveExcelReport, or an empty string when the configured folder
        /// does not exist.
        /// </summary>
        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            base.ReportProgress(0, "Creating Spreadsheet", 0);

            var infoSheet = templateWorkbook.Worksheets["Template Info"];

            var probSheet = templateWorkbook.Worksheets["POT"];
            var dataRange = probSheet.GetWorksheetDataRange();
            var dataStartColRange = probSheet.GetFirstRangeWithNamePrefix("ER_START_DATA_COL");
            var headerRowRange = probSheet.GetWorksheetHeaderRowRange();
            var numEventsRange = probSheet.GetFirstRangeWithNamePrefix("ER_NUM_EVENTS");

            double granularity = Convert.ToDouble(ExcelReportsHelper.TryGetNamedRange(infoSheet, "ER_SETTING_GRANULARITY").Value);

            var startHeader = dataRange.Cells[dataRange.Row, dataStartColRange.Column];
            var startHeaderSeedRow = headerRowRange.Cells[-1, dataStartColRange.Column, 0, dataStartColRange.Column];

            string folderName = ExcelReportsHelper.TryGetNamedRange(infoSheet, "ER_SETTING_FOLDERNAME").Text;

            if (!System.IO.Directory.Exists(folderName))
                return string.Empty;

            Dictionary<int, ExcelPOTBOTCommon.Bucketizers> dict = new Dictionary<int, ExcelPOTBOTCommon.Bucketizers>();
            var files = Directory.GetFiles(folderName);
            int idx = 0;
            // foreach file in folder buckitize each one into the dictionary
            foreach (var filename in files)
            {
                // The return value is ignored; a file that BucketizeFile rejects adds nothing, and
                // the loop moves on to the next file.
                ExcelPOTBOTCommon.BucketizeFile(filename, dict, granularity);
                idx++;
                int percent = (int)((idx / (double)files.Length) * 100);
                base.ReportProgress(percent, string.Format("Reading: {0}", filename), 0);
            }

            // Ascending lengths map to columns left to right, starting at the ER_START_DATA_COL
            // column.
            List<int> tradeLengthList = dict.Keys.ToList();
            tradeLengthList.Sort(delegate(int x, int y) { return x.CompareTo(y); });

            ExcelPOTBOTCommon.PopulateHeaderValues(probSheet, granularity, tradeLengthList, dataRange, dataStartColRange, headerRowRange, numEventsRange);

            // The data range is read again because PopulateHeaderValues has resized and filled the
            // grid.
            dataRange = probSheet.GetWorksheetDataRange();

            for (int idxCounter = 0; idxCounter < tradeLengthList.Count; idxCounter++)
            {
                int tradeLength = tradeLengthList[idxCounter];
                ExcelPOTBOTCommon.Bucketizers bs = dict[tradeLength];

                int dataCol = dataStartColRange.Column + idxCounter;

                ExcelPOTBOTCommon.outputBucketCol(probSheet, dataCol, tradeLength, bs.BucketizerGE_POT, bs.BucketizerLE_POT, 0);                
            }
            // Zero rows are removed only after every column is written, so a threshold row
            // survives if any length has a non-zero share.
            ExcelPOTBOTCommon.RemoveZeroRows(probSheet, dataRange, dataStartColRange);

            ExcelPOTBOTCommon.formatSheet(probSheet, dataStartColRange);

            probSheet.Select();
            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }
    }
}

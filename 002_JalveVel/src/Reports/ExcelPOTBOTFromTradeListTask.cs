/*
 * Builds the probability sheet from a single trade-list workbook by replaying each trade over its
 * symbol's price data. Granularity, the trade-list filename and the optional from and to dates
 * come from the template. The instance ExcelPOTBOTCommon.BucketizeFile does the bar-by-bar work,
 * and its progressing event is relayed to this task's progress. When bucketizing succeeds, the POT
 * sheet is laid out, filled one column per trade length, pruned, coloured and saved; otherwise no
 * report is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpreadsheetGear;
using JalveVel.Business;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Properties;
using JalveVel.Reports;

namespace JalveVel.Reports
{
    class ExcelPOTBOTFromTradeListTask : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }
        public string tradeSimReportsFolder { get; set; }

        internal System.Data.DataTable Results { get; set; }
        internal double StartingEquity { get; set; }
        internal double EndingEquity { get; set; }

        internal ExcelPOTBOTFromTradeListTask(IWorkbook templateWorkbook):base(templateWorkbook)
        {
        }

        protected override string DisplayName
        {
            get { return "Probability Of Touch from single trade list"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version("2015.6"); }
        }

        protected override bool DoExcelTask()
        {
            base.ReportFilename = doPerDayEvaluation();
            return false;
        }

        /// <summary>
        /// Returns the filename from SaveExcelReport, or an empty string when BucketizeFile returns
        /// false.
        /// </summary>
        private string doPerDayEvaluation()
        {
            base.ReportProgress(0, "Creating Spreadsheet", 0);

            var infoSheet = base.templateWorkbook.Worksheets["Template Info"];
            
            var probSheet = base.templateWorkbook.Worksheets["POT"];
            var dataRange = probSheet.GetWorksheetDataRange();
            var dataStartColRange = probSheet.GetFirstRangeWithNamePrefix("ER_START_DATA_COL");
            var headerRowRange = probSheet.GetWorksheetHeaderRowRange();
            var numEventsRange = probSheet.GetFirstRangeWithNamePrefix("ER_NUM_EVENTS");

            var names = base.templateWorkbook.Names;

            // Both date bounds come from workbook-level names, so the template must define
            // ER_SETTING_FROM and ER_SETTING_TO.
            var fromDateRange = names["ER_SETTING_FROM"].RefersToRange;
            var toDateRange = names["ER_SETTING_TO"].RefersToRange;

            DateTime? from = ExcelReportsHelper.GetCellDate(fromDateRange);
            DateTime? to = ExcelReportsHelper.GetCellDate(toDateRange);

            double granularity = Convert.ToDouble(ExcelReportsHelper.TryGetNamedRange(infoSheet, "ER_SETTING_GRANULARITY").Value);

            var startHeader = dataRange.Cells[dataRange.Row, dataStartColRange.Column];
            var startHeaderSeedRow = headerRowRange.Cells[-1, dataStartColRange.Column, 0, dataStartColRange.Column];

            IWorkbook reportWorkBook = SpreadsheetGear.Factory.GetWorkbook(ExcelReportsHelper.TryGetNamedRange(infoSheet, 
                "ER_SETTING_FILENAME").Text);

            ExcelPOTBOTCommon epbCommon = new ExcelPOTBOTCommon();
            epbCommon.progressing += new EventHandler<TaskProgressingEventArgs>(EpbCommon_progressing);

            Dictionary<int, ExcelPOTBOTCommon.Bucketizers> dict = new Dictionary<int, ExcelPOTBOTCommon.Bucketizers>();

            // Caching is turned on before bucketizing, which fetches a data provider once for
            // every trade.
            DataProvider.DataManagerBase dataManager = base.SymbolList.GetDataManager();
            dataManager.IsBarSeriesCachingEnabled = true;
            dataManager.IsDataProviderCachingEnabled = true;
            // An empty "from" or "to" date cell leaves that bound open, as BucketizeFile
            // accepts null bounds.
            if (from.HasValue) dataManager.StartTime = from.Value;
            if (to.HasValue) dataManager.EndTime = to.Value;
            
            // The dictionary starts empty, so every length in it gets all four bucketizers from
            // this path.
            if (epbCommon.BucketizeFile(reportWorkBook, dict, granularity, from, to, dataManager))
            {
                
                // The trade count is read separately to fill outputBucketCol's countAllTrades
                // argument.
                int numTrades = ExcelPOTBOTCommon.getNumTrades(reportWorkBook);

                List<int> tradeLengthList = dict.Keys.ToList();
                tradeLengthList.Sort(delegate(int x, int y) { return x.CompareTo(y); });

                ExcelPOTBOTCommon.PopulateHeaderValues(probSheet, granularity, tradeLengthList, dataRange, dataStartColRange, headerRowRange, numEventsRange);

                dataRange = probSheet.GetWorksheetDataRange();
                // Columns follow ascending trade length, starting at the ER_START_DATA_COL column.
                for (int idxCounter = 0; idxCounter < tradeLengthList.Count; idxCounter++)
                {
                    int tradeLength = tradeLengthList[idxCounter];
                    ExcelPOTBOTCommon.Bucketizers bs = dict[tradeLength];
                    int dataCol = dataStartColRange.Column + idxCounter;

                    ExcelPOTBOTCommon.outputBucketCol(probSheet, dataCol, tradeLength, bs.BucketizerGE_POT, bs.BucketizerLE_POT, numTrades);
                }
                ExcelPOTBOTCommon.RemoveZeroRows(probSheet, dataRange, dataStartColRange);
                ExcelPOTBOTCommon.formatSheet(probSheet, dataStartColRange);

                probSheet.Select();
                return ExcelReportsHelper.SaveExcelReport(base.templateWorkbook);
            }

            return string.Empty;
        }

        /// <summary>
        /// Forwards ExcelPOTBOTCommon progress unchanged to this task's own progress report.
        /// </summary>
        private void EpbCommon_progressing(object sender, TaskProgressingEventArgs e)
        {
            base.ReportProgress(e.PercentComplete, e.CurrentText, e.Duration);
        }
    }
}

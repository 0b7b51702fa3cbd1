/*
 * Builds a POT/POE report over a set of symbols from a single trade simulation that uses the
 * template's largest hold period. The resulting trade list is loaded and passed to
 * ExcelPOTBOTCommon.BucketizeFile, which fills bucketizers keyed by integers. Each key, in
 * ascending order, becomes one column on both the POT and POE sheets, with every ratio normalised
 * by the total trade count. The Links sheet gets one relative link to the trade list. Settings
 * come from named cells on the Template Info sheet, and bucketizing progress is forwarded through
 * this task's own progress reporting.
 */
using System;
using System.Collections.Generic;

using Edge = JalveVel.Edge;
using JalveVel.Core;
using JalveVel.Business;

using Newtonsoft.Json.Linq;

using SpreadsheetGear;
using System.Linq;

namespace JalveVel.Reports 
{
    //================================================================================
    // ExcelPOTPOEEventMultiSymbolsTask
    //================================================================================
    internal class ExcelPOTPOEEventMultiSymbolsTask : ExcelTask
    {
        //--------------------------------------------------------------------------
        // Properties
        //------------------------------
        public HashSet<string> inclusionSymbols { get; set; }

        //--------------------------------------------------------------------------
        // Constructor(s) & Cleanup
        //------------------------------
        internal ExcelPOTPOEEventMultiSymbolsTask(IWorkbook templateWorkbook)
            : base(templateWorkbook) { }

        //--------------------------------------------------------------------------
        // DisplayName
        //------------------------------
        protected override string DisplayName
        {
            get { return "POT/POE For Technical Event (Multiple Symbols)"; }
        }

        //--------------------------------------------------------------------------
        // MinRequiredTemplateLicense
        //------------------------------
        public override Version MinRequiredTemplateLicense
        {
            get
            {
                return new Version(2016, 9);
            }
        }

        //--------------------------------------------------------------------------
        // DoExcelTask
        // 
        protected override bool DoExcelTask()
        {
            // The stored path is an empty string when bucketizing fails; the returned false does
            // not vary.
            ReportFilename = createExcelWorkbook();
            return false;
        }

        //--------------------------------------------------------------------------
        // createExcelWorkbook
        // 
        private string createExcelWorkbook()
        {

            ReportProgress(0, "Creating Spreadsheet", 0.0);

            // A single settings object is built, so only the largest hold period is simulated.
            TradeSimulationSettings tsSettings = getTradeSimulationSettings(base.templateWorkbook);



            IWorksheet cdTemplateSettingsSheet = templateWorkbook.Worksheets["Template Info"];
            // Both probability sheets, and their named ranges, are read unconditionally.
            IWorksheet potSheet = templateWorkbook.Worksheets["POT"];
            IRange probTableDataRange_POT = ExcelReportsHelper.GetWorksheetDataRange(potSheet);
            IRange startDataCol_POT = ExcelReportsHelper.GetFirstRangeWithNamePrefix(potSheet, "ER_START_DATA_COL");
            IRange headerRowRange_POT = ExcelReportsHelper.GetWorksheetHeaderRowRange(potSheet);
            IRange numEventsRange_POT = ExcelReportsHelper.GetFirstRangeWithNamePrefix(potSheet, "ER_NUM_EVENTS");

            IWorksheet poeSheet = templateWorkbook.Worksheets["POE"];
            IRange probTableDataRange_POE = ExcelReportsHelper.GetWorksheetDataRange(poeSheet);
            IRange startDataCol_POE = ExcelReportsHelper.GetFirstRangeWithNamePrefix(poeSheet, "ER_START_DATA_COL");
            IRange headerRowRange_POE = ExcelReportsHelper.GetWorksheetHeaderRowRange(poeSheet);
            IRange numEventsRange_POE = ExcelReportsHelper.GetFirstRangeWithNamePrefix(poeSheet, "ER_NUM_EVENTS");

            IRange fromRange = ExcelReportsHelper.TryGetNamedRange(cdTemplateSettingsSheet, "ER_SETTING_FROM");
            IRange toRange = ExcelReportsHelper.TryGetNamedRange(cdTemplateSettingsSheet, "ER_SETTING_TO");
            DateTime? fromDate = ExcelReportsHelper.GetCellDate(fromRange);
            DateTime? toDate = ExcelReportsHelper.GetCellDate(toRange);
            // Both dates are dereferenced with .Value below, so if GetCellDate returns null for a
            // cell, the build stops with an InvalidOperationException.
            double granularity = Convert.ToDouble(ExcelReportsHelper.TryGetNamedRange(cdTemplateSettingsSheet, "ER_SETTING_GRANULARITY").Value);

            //----------  [ Run a TS & write to correct sheet(s) ] ------------
            //

            ReportProgress(0, "Doing Trade Simulation", 0.0);

            TaskTradeSimulation tsTask = new TaskTradeSimulation(tsSettings);
            // The caller must set inclusionSymbols before the task runs; it is handed to the
            // simulation as is.
            tsTask.inclusionSymbols = inclusionSymbols;

            tsTask.From = fromDate.Value;
            tsTask.To = toDate.Value;
            tsTask.IncludeDailyEquity = false;
            // The trade list is saved in the user reports folder, and the Links hyperlink below
            // uses only its file name.
            tsTask.InputReportFolder = PathResolver.UserReportsDir;
            tsTask.SymbolList = base.SymbolList;
            tsTask.TaskStart(progress);
            string tradeListFilename = tsTask.ReportFilename;

            //-------------------- [ Do the bucods & outputs ] ------------------------------
            // now parse the trade list, bucketize and output what we can
            //
            ReportProgress(0, "Loading Trade Simulation Report", 0.0);
            // The trade list is opened as a separate workbook and is closed after the report has
            // been saved.
            IWorkbook tsWorkbook = SpreadsheetGear.Factory.GetWorkbook(tradeListFilename);

            ReportProgress(0, "Bucketizing Trade List", 0.0);
            ExcelPOTBOTCommon epbCommon = new ExcelPOTBOTCommon();
            // Bucketizing progress is relayed to this task's own progress reporting through
            // EpbCommon_progressing.
            epbCommon.progressing += EpbCommon_progressing;
            Dictionary<int, ExcelPOTBOTCommon.Bucketizers> buckDic = new Dictionary<int, ExcelPOTBOTCommon.Bucketizers>();

            Edge.Scripting.DataProvider.DataManagerBase dataManager = base.SymbolList.GetDataManager();
            dataManager.IsBarSeriesCachingEnabled = true;
            dataManager.IsDataProviderCachingEnabled = true;
            dataManager.StartTime = fromDate.Value;
            dataManager.EndTime = toDate.Value;
            // The data manager gets the same caching and date window as the simulation and is
            // passed to BucketizeFile along with the dates.
            bool success = epbCommon.BucketizeFile(tsWorkbook, buckDic, granularity, fromDate, toDate, dataManager);
            if (success)
            {
                // numTrades is the shared denominator for every column on both sheets.
                int numTrades = ExcelPOTBOTCommon.getNumTrades(tsWorkbook);

                //--------- [ Set-Up Excel columns for POT ] ------------
                //
                List<int> holds = buckDic.Keys.ToList<int>();
                // Ascending keys fix the column order. The key at index i goes to start column +
                // i, so keys 5, 10 and 20 with start column 2 fill columns 2, 3 and 4.
                holds.Sort(new Comparison<int>((int x, int y) => { return x.CompareTo(y); }));


                // This writes the threshold rows and headers for all keys and redefines the table,
                // so the data range is re-read before RemoveZeroRows uses it.
                ExcelPOTBOTCommon.PopulateHeaderValues(potSheet, granularity, holds, probTableDataRange_POT, startDataCol_POT, headerRowRange_POT, numEventsRange_POT);
                probTableDataRange_POT = ExcelReportsHelper.GetWorksheetDataRange(potSheet);
                for (int i = 0; i < holds.Count; i++)
                {
                    int key = holds[i];
                    ExcelPOTBOTCommon.Bucketizers bucketizers_POT = buckDic[key];
                    int startDataCol = startDataCol_POT.Column + i;
                    ExcelPOTBOTCommon.outputBucketCol(potSheet, startDataCol, key, bucketizers_POT.BucketizerGE_POT, bucketizers_POT.BucketizerLE_POT, numTrades); //this is the bucket output
                    // Progress is reported per column: i = 3 of 10 gives 30 percent, and the last
                    // column reports below 100.
                    int percent = (int)(((double)i / holds.Count) * 100.0);
                    ReportProgress(percent, String.Format("Writing POT Col: {0}", i), 0.0);
                }
                // Zero rows are removed and colour scales applied only after every column is
                // written.
                ExcelPOTBOTCommon.RemoveZeroRows(potSheet, probTableDataRange_POT, startDataCol_POT);
                ExcelPOTBOTCommon.formatSheet(potSheet, startDataCol_POT);
                //------------------------------------------------------------------

                //--------- [ Set-Up Excel columns for POE ] ------------
                //
                ExcelPOTBOTCommon.PopulateHeaderValues(poeSheet, granularity, holds, probTableDataRange_POE, startDataCol_POE, headerRowRange_POE, numEventsRange_POE);
                probTableDataRange_POE = ExcelReportsHelper.GetWorksheetDataRange(poeSheet);
                // POE repeats the POT steps using the P/L-based bucketizers stored in the same
                // dictionary entries.
                for (int i = 0; i < holds.Count; i++)
                {
                    int key = holds[i];
                    ExcelPOTBOTCommon.Bucketizers bucketizers_POE = buckDic[key];
                    int startDataCol = startDataCol_POE.Column + i;
                    ExcelPOTBOTCommon.outputBucketCol(poeSheet, startDataCol, key, bucketizers_POE.BucketizerGE_POE, bucketizers_POE.BucketizerLE_POE, numTrades); //this is the bucket output
                    int percent = (int)(((double)i / holds.Count) * 100.0);
                    ReportProgress(percent, String.Format("Writing POE Col: {0}", i), 0.0);
                }
                ExcelPOTBOTCommon.RemoveZeroRows(poeSheet, probTableDataRange_POE, startDataCol_POE);
                ExcelPOTBOTCommon.formatSheet(poeSheet, startDataCol_POE);
                //------------------------------------------------------------------

                IWorksheet linksSheet = templateWorkbook.Worksheets["Links"];
                IRange linksHeaderRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(linksSheet);
                IRange linksDataFillRange = ExcelReportsHelper.GetDataFillRange(linksSheet);

                IRange linksLinkRange = linksHeaderRange.Find("Link", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);

                // Only the first row under the Links header is written, because there is a single
                // trade list to link.
                int rowOffset = linksHeaderRange.Row + 1;

                IRange destRange = linksSheet.Range[rowOffset, linksDataFillRange.Column, rowOffset, linksDataFillRange.Column + linksDataFillRange.ColumnCount - 1];
                string tsRelativeHyperlink = ".\\" + System.IO.Path.GetFileName(tradeListFilename);
                linksSheet.Range[rowOffset, linksLinkRange.Column].Value = tsRelativeHyperlink;

                // POT is made the active sheet before saving.
                potSheet.Select();
                string resultString = ExcelReportsHelper.SaveExcelReport(templateWorkbook);

                tsWorkbook.Close();

                return resultString;
            }
            // When BucketizeFile reports failure, nothing is saved and the caller receives an
            // empty path.
            return string.Empty;
        }

        private void EpbCommon_progressing(object sender, TaskProgressingEventArgs e)
        {
            // Percent, text and duration are forwarded unchanged.
            ReportProgress(e.PercentComplete, e.CurrentText, e.Duration);
        }

        //--------------------------------------------------------------------------
        // getTradeSimulationSettings
        private static TradeSimulationSettings getTradeSimulationSettings(IWorkbook workbook)
        {
            // Builds one long setting with entry and exit at the next open and a time exit, using
            // HOLD_TO as the hold period so the single run covers the longest hold.
            TradeSimulationSettings tradeSimSetting = new TradeSimulationSettings();

            IWorksheet cdTemplateSettingsSheet = workbook.Worksheets["Template Info"];


            IRange scriptRange = ExcelReportsHelper.TryGetNamedRange(cdTemplateSettingsSheet, "ER_SETTING_SCRIPT");

            IRange toRange = ExcelReportsHelper.TryGetNamedRange(cdTemplateSettingsSheet, "ER_SETTING_HOLD_TO");
            IRange incrementRange = ExcelReportsHelper.TryGetNamedRange(cdTemplateSettingsSheet, "ER_SETTING_HOLD_INCREMENT");

            int holdPeriodTo = Convert.ToInt32(toRange.Value);
            int holdPeriodIncrement = Convert.ToInt32(incrementRange.Value);

            tradeSimSetting.Side = Edge.Side.Long;
            tradeSimSetting.EntryScript = scriptRange.Text;
            tradeSimSetting.EntryBarAndPrice = TradeBar.NextOpen;
            tradeSimSetting.ExitBarAndPrice = TradeBar.NextOpen;
            tradeSimSetting.ExitType = TradeExitCondition.Time;
            tradeSimSetting.HoldPeriod = holdPeriodTo;
            tradeSimSetting.AllowDuplicates = true;
            tradeSimSetting.ScaleInDuplicates = false;
            tradeSimSetting.ExitOnLastBar = true;

            return tradeSimSetting;
        }
    }
}

/*
 * Builds two distribution tables, "POT" and "POE", from trade simulations of a fixed grid of entry
 * scripts run on one hard-coded symbol over a fixed date window. getTradeSimulationSettings makes
 * one setting per short/long period pair with short below long. Each setting is run through
 * TaskTradeSimulation, and its "Trade List" sheet is read back. Values from trades whose length
 * matches the first trade's are dropped into threshold bucketizers, and outputBucketRow writes
 * each bucket's share of the count. Row 0 holds the threshold labels, LE buckets first and GE
 * after, in the same order outputBucketRow writes the ratios.
 */
using System;
using System.Collections.Generic;
using System.IO;

using JalveVel.Controls;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Utils;

using Newtonsoft.Json;

using Serilog;

using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;
using SpreadsheetGear.Formatting;

namespace JalveVel.Reports
{
    internal class ExcelProbabilityOfTouchingTask : ExcelTask
    {
        public HashSet<string> inclusionSymbols { get; set; }
        public string tradeSimReportsFolder { get; set; }

        internal ExcelProbabilityOfTouchingTask(IWorkbook templateWorkbook) : base(templateWorkbook)
        {
        }

        protected override string DisplayName
        {
            get { return "Probability Of Touching Template Task"; }
        }

        public override Version MinRequiredTemplateLicense
        {
            get { return new Version(2015, 6); }
        }

        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            // Stores the saved report's path in ReportFilename and returns false.
            return false;
        }


        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0);

            ExcelReportsHelper helper = new ExcelReportsHelper();
            List<TradeSimulationSettings> tsSettings = getTradeSimulationSettings(templateWorkbook);
            INames names = templateWorkbook.Names;

            
            //get all the Settings
            DateTime? startDate = new DateTime(2006, 1, 1);
            DateTime? endDate = new DateTime(2016, 4, 10);

            IWorksheet potWorksheet = templateWorkbook.Worksheets["POT"];
            IWorksheet poeWorksheet = templateWorkbook.Worksheets["POE"];

            IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(potWorksheet);

            // Every simulation in this report runs on this one symbol.
            HashSet<string> singleSymbolSet = new HashSet<string>();
            singleSymbolSet.Add("XLE");

            string reportsSubFolder = ExcelReportsHelper.CreateUniqueReportsSubfolder("Trade Simulation Reports"); //This is useful for creating links when there are a variety of reports being created in one session.

            // Labels go in row 0 from column 2 on, because outputBucketRow uses columns 0 and 1
            // for the script text and the count.
            int index = 0;
            int columnNumber = 2;

            // These bucketizers only supply header labels. They are sorted the same way
            // outputBucketRow sorts its own, so each label sits above the ratio of the bucket it
            // names.
            BucketizerGE bucketizerGE = createBucketizerGE();
            bucketizerGE.Sort(SortDirection.Ascending);

            BucketizerLE bucketizerLE = createBucketizerLE();
            bucketizerLE.Sort(SortDirection.Ascending);

            // Each factory makes 23 thresholds, so the LE labels fill columns 2 to 24 and the GE
            // labels fill columns 25 to 47 on both sheets.
            foreach (ThresholdBucket bucket in bucketizerLE.Buckets)
            {
                double label = bucket.Threshold;
                potWorksheet.Range[index, columnNumber].NumberFormat = "0.00%";
                potWorksheet.Range[index, columnNumber].Value = label;
                poeWorksheet.Range[index, columnNumber].NumberFormat = "0.00%";
                poeWorksheet.Range[index, columnNumber].Value = label;
                columnNumber++;
            }
            foreach (ThresholdBucket bucket in bucketizerGE.Buckets)
            {
                double label = bucket.Threshold;
                potWorksheet.Range[index, columnNumber].NumberFormat = "0.00%";
                potWorksheet.Range[index, columnNumber].Value = label;
                poeWorksheet.Range[index, columnNumber].NumberFormat = "0.00%";
                poeWorksheet.Range[index, columnNumber].Value = label;

                columnNumber++;
            }


            // Data rows start at row 1, with one row per setting in list order.
            index = 1;
            foreach (TradeSimulationSettings tss in tsSettings)
            {
               
                TaskTradeSimulation task = new TaskTradeSimulation(tss);
                task.inclusionSymbols = singleSymbolSet;
                task.From = startDate.Value;
                task.To = endDate.Value;
                task.IncludeDailyEquity = false;
                task.InputReportFolder = Path.Combine(reportsSubFolder); //get the file path of the subfolder. It'll be in the folder for the calling report.
                task.TaskStart(progress);

                IWorksheet tradeListWorksheet = Factory.GetWorkbook(task.ReportFilename).Worksheets["Trade List"];


                dataFillRange = ExcelReportsHelper.GetDataFillRange(tradeListWorksheet);

                // Column numbers are looked up by name in each run's own Trade List sheet, so they
                // follow that report's layout.
                int posCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListWorksheet, "TL_HDR_MFEP");
                int negCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListWorksheet, "TL_HDR_MAEP");
                int lenCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListWorksheet, "TL_HDR_LENGTH");
                int symbolCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListWorksheet, "TL_HDR_SYMBOL");
                int plpCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListWorksheet, "TL_HDR_PLP");

                // New bucketizers for each setting, so counts never carry over from one entry
                // script to the next.
                BucketizerLE bucketNegative = createBucketizerLE();
                BucketizerGE bucketPositive = createBucketizerGE();

                BucketizerLE bucketPLPNegative = createBucketizerLE();
                BucketizerGE bucketPLPPositive = createBucketizerGE();

                // Only trades whose length equals the first data row's length are counted. For
                // example, if the first trade is 22 bars long, a trade of 15 bars is skipped.
                int expectedLength = Convert.ToInt32(dataFillRange[0, lenCol].Value);
                foreach (IRange range in dataFillRange.Rows)
                {
                    double posVal = Convert.ToDouble(range[0, posCol].Value);
                    double negVal = Convert.ToDouble(range[0, negCol].Value);
                    double plpVal = Convert.ToDouble(range[0, plpCol].Value);

                    int length = Convert.ToInt32(range[0, lenCol].Value);
                    if (expectedLength == length)
                    {
                        string symbol = range[0, symbolCol].Text;

                        bucketPositive.AddToBuckets(posVal);
                        // The TL_HDR_MAEP value is negated before bucketing against the negative
                        // thresholds, so 0.03 is added as -0.03.
                        bucketNegative.AddToBuckets(-1 * negVal);

                        // The same TL_HDR_PLP value goes into both the LE and GE bucketizers, and
                        // the POE row splits it across both sides.
                        bucketPLPPositive.AddToBuckets(plpVal);
                        bucketPLPNegative.AddToBuckets(plpVal);
                    }
                }
                // Averages the two counts and truncates the result: counts of 40 and 41 give 40.5,
                // which becomes 40.
                int totalCount = (int)(((double)bucketNegative.CountVal + bucketPositive.CountVal)/2.0);
                int totalCountPLP = (int)(((double)bucketPLPNegative.CountVal + bucketPLPPositive.CountVal) / 2.0);

                // Both sheets get their row at the same index, with the entry script text as the
                // row name.
                outputBucketRow(potWorksheet, index, totalCount, tss.EntryScript,bucketNegative, bucketPositive);
                outputBucketRow(poeWorksheet, index, totalCountPLP, tss.EntryScript, bucketPLPNegative, bucketPLPPositive);

                index++;
            }

            return ExcelReportsHelper.SaveExcelReport(templateWorkbook);
        }

        /// <summary>
        /// Writes the row name in column 0 and the count in column 1. It then writes one ratio per
        /// bucket, LE first and GE after, each being that bucket's value count divided by
        /// totalCount: 12 values out of 40 gives 0.30, shown as 30.00%.
        /// </summary>
        static private void outputBucketRow(IWorksheet worksheet, int row, int totalCount, string rowName, BucketizerLE ble, BucketizerGE bge)
        {

            int column = 0;
            worksheet.Range[row, column++].Value = rowName;
            worksheet.Range[row, column++].Value = totalCount;

            // Sorted again here so the ratio columns follow the same order as the label row
            // written in createExcelWorkbook.
            ble.Sort(SortDirection.Ascending);
            foreach (ThresholdBucket bucket in ble.Buckets)
            {
                double ratio = (double)bucket.values.Count / totalCount;
                worksheet.Range[row, column].NumberFormat = "0.00%";
                worksheet.Range[row, column].Value = ratio;
                column++;
            }
            bge.Sort(SortDirection.Ascending);
            foreach (ThresholdBucket bucket in bge.Buckets)
            {
                double ratio = (double)bucket.values.Count / totalCount;
                worksheet.Range[row, column].NumberFormat = "0.00%";
                worksheet.Range[row, column].Value = ratio;

                column++;
            }
        }
        /// <summary>
        /// Builds the settings from two fixed period lists; the workbook argument is not read. Each
        /// combined pair is read as short period at [0] and long period at [1].
        /// </summary>
        private static List<TradeSimulationSettings> getTradeSimulationSettings(IWorkbook workbook)
        {

            List<List<string>> listOfLists = new List<List<string>>();
            List<string> shortPeriods = new List<string> { "8", "9", "10", "15", "20", "25", "30", "35", "40", "45" };
            List<string> longPeriods = new List<string> { "20", "25", "30", "35", "40", "45", "50" };
            listOfLists.Add(shortPeriods);
            listOfLists.Add(longPeriods);

            List<List<string>> results = ExcelScriptParamComboTask.CartesianProduct(listOfLists);

            List<TradeSimulationSettings> tradeSimSettings = new List<TradeSimulationSettings>();

            int longPeriod = 20;
            int shortPeriod = 8;

            foreach (List<string> periodPair in results)
            {
                shortPeriod = Convert.ToInt32(periodPair[0]);
                longPeriod = Convert.ToInt32(periodPair[1]);
                // Only pairs with short below long make a setting: 8/20 is kept, while 20/20 and
                // 25/20 are skipped.
                if (shortPeriod < longPeriod)
                {
                    TradeSimulationSettings tss = new TradeSimulationSettings();

                    tss.Side = Side.Long;
                    // The entry script text is built from the pair, for example My.MACROSS(8,20)
                    // for short 8 and long 20.
                    tss.EntryScript = String.Format("My.MACROSS({0},{1})", shortPeriod, longPeriod);

                    tss.EntryBarAndPrice = TradeBar.CurrentBar;
                    tss.ExitBarAndPrice = TradeBar.CurrentBar;
                    tss.ExitType = TradeExitCondition.ExitOnOpen;
                    // The hold period, exit rules and entry cut-off are the same for every pair.
                    tss.HoldPeriod = 22;
                    tss.AllowDuplicates = true;
                    tss.ScaleInDuplicates = false;
                    tss.ExitOnLastBar = false;
                    tss.EntryCutOffDate = new DateTime(2015, 12, 31);
                    tradeSimSettings.Add(tss);
                }
            }

            return tradeSimSettings;
        }

        /// <summary>
        /// GE thresholds run from 0 to 0.50: steps of 0.005 up to 0.05, steps of 0.01 up to 0.10,
        /// then steps of 0.05 up to 0.50.
        /// </summary>
        private BucketizerGE createBucketizerGE()
        {
            BucketizerGE bucketizer = new BucketizerGE();
            bucketizer.CreateBucket(0.0);
            bucketizer.CreateBucket(0.01);
            bucketizer.CreateBucket(0.015);
            bucketizer.CreateBucket(0.02);
            bucketizer.CreateBucket(0.025);
            bucketizer.CreateBucket(0.03);
            bucketizer.CreateBucket(0.035);
            bucketizer.CreateBucket(0.04);
            bucketizer.CreateBucket(0.045);
            bucketizer.CreateBucket(0.05);
            bucketizer.CreateBucket(0.06);
            bucketizer.CreateBucket(0.07);
            bucketizer.CreateBucket(0.08);
            bucketizer.CreateBucket(0.09);
            bucketizer.CreateBucket(0.10);
            bucketizer.CreateBucket(0.15);
            bucketizer.CreateBucket(0.20);
            bucketizer.CreateBucket(0.25);
            bucketizer.CreateBucket(0.30);
            bucketizer.CreateBucket(0.35);
            bucketizer.CreateBucket(0.40);
            bucketizer.CreateBucket(0.45);
            bucketizer.CreateBucket(0.50);

            return bucketizer;
        }
        /// <summary>
        /// Mirrors the GE thresholds with negative signs and uses the same count, so the LE and GE
        /// label columns pair up evenly.
        /// </summary>
        private BucketizerLE createBucketizerLE()
        {
            BucketizerLE bucketizer = new BucketizerLE();
            bucketizer.CreateBucket(0.0);
            bucketizer.CreateBucket(-0.01);
            bucketizer.CreateBucket(-0.015);
            bucketizer.CreateBucket(-0.02);
            bucketizer.CreateBucket(-0.025);
            bucketizer.CreateBucket(-0.03);
            bucketizer.CreateBucket(-0.035);
            bucketizer.CreateBucket(-0.04);
            bucketizer.CreateBucket(-0.045);
            bucketizer.CreateBucket(-0.05);
            bucketizer.CreateBucket(-0.06);
            bucketizer.CreateBucket(-0.07);
            bucketizer.CreateBucket(-0.08);
            bucketizer.CreateBucket(-0.09);
            bucketizer.CreateBucket(-0.10);
            bucketizer.CreateBucket(-0.15);
            bucketizer.CreateBucket(-0.20);
            bucketizer.CreateBucket(-0.25);
            bucketizer.CreateBucket(-0.30);
            bucketizer.CreateBucket(-0.35);
            bucketizer.CreateBucket(-0.40);
            bucketizer.CreateBucket(-0.45);
            bucketizer.CreateBucket(-0.50);

            return bucketizer;
        }
    }
}

/*
 * Builds a %B migration workbook from the template. BuildBucketWorkbook evaluates the BB_PctB[B]
 * formula for each symbol and stores every value in a shared DataSeriesWorkbookWrapper, tagged
 * with its bucket name and number. Every later Build* sheet method reads from that wrapper. The
 * template wrapper then creates the fixed sheets, a per-date bucket count sheet, and an inflow and
 * an outflow sheet for each of the twelve buckets, tallying where securities came from or went.
 * Sheets are reordered, dashboard charts are laid out in a grid and a summary is added before
 * saving. All bucketizers come from templateWrapper.CreateBucketizer, so the bucket numbering is
 * the template's.
 */
using System;
using System.Collections.Generic;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Selectors;
using JalveVel.Core;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using System.Linq;

namespace JalveVel.Reports
{
    class ExcelPctBMigrationTask : ExcelTask
    {
        /// <summary>
        /// Symbols to process. Each is looked up in the symbol list's data manager, and symbols
        /// with no data are skipped.
        /// </summary>
        public HashSet<string> inclusionSymbols { get; set; }
        /// <summary>
        /// Date used as the evaluation point for the %B formula in BuildBucketWorkbook.
        /// </summary>
        public DateTime ReportDate { get; set; }
        internal ExcelPctBMigrationTask(IWorkbook templateWorkbook) : base(templateWorkbook) { }

        protected override string DisplayName => "%B Migration";

        public override System.Version MinRequiredTemplateLicense => new System.Version(2018, 11);

        /// <summary>
        /// Always returns false. The saved path is exposed through ReportFilename.
        /// </summary>
        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook();
            return false;
        }

        private string createExcelWorkbook()
        {
            ReportProgress(0, "Creating Spreadsheet");

            // This lookback bar count, read from Template Info, limits both the data manager load
            // and the formula evaluation.
            int lookbackBars = ExcelReportsHelper.GetMaxLookbackBars(templateWorkbook.Worksheets["Template Info"]);
            PctBMigrationTemplateWrapper templateWrapper = new PctBMigrationTemplateWrapper(templateWorkbook);

            // This bucketizer is used only inside BuildBucketWorkbook, where it is emptied before
            // each value.
            BucketizerRange bucketizer = templateWrapper.CreateBucketizer();

            DataSeriesWorkbookWrapper dataSeriesWrapper = BuildBucketWorkbook(inclusionSymbols, bucketizer, ReportDate, lookbackBars);
            dataSeriesWrapper.GetQuoteDateTimes();
            dataSeriesWrapper.GetAllSecurities();

            var templateInfoSheet = BuildTemplateInfoSheet(templateWrapper);
            BuildParametersSheet(templateWrapper);
            BuildMigrationSummaryCountSheet(templateWrapper);
            BuildMigrationSummaryPctSheet(templateWrapper);

            IWorksheet pctBBucketSheet = BuildPctBBucketsSheet(templateWrapper, dataSeriesWrapper, "%B Buckets");

            // Indexes 0–11 are compared with BucketNum values from CreateBucketizer. Each flow
            // sheet counts against that one fixed bucket number.
            IWorksheet inflow0Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "0 Inflow", 0);
            IWorksheet inflow1Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "1 Inflow", 1);
            IWorksheet inflow2Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "2 Inflow", 2);
            IWorksheet inflow3Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "3 Inflow", 3);
            IWorksheet inflow4Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "4 Inflow", 4);
            IWorksheet inflow5Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "5 Inflow", 5);
            IWorksheet inflow6Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "6 Inflow", 6);
            IWorksheet inflow7Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "7 Inflow", 7);
            IWorksheet inflow8Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "8 Inflow", 8);
            IWorksheet inflow9Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "9 Inflow", 9);
            IWorksheet inflow10Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "10 Inflow", 10);
            IWorksheet inflow11Sheet = BuildBucketInflowSheet(templateWrapper, dataSeriesWrapper, "11 Inflow", 11);

            IWorksheet outflow0Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "0 Outflow", 0);
            IWorksheet outflow1Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "1 Outflow", 1);
            IWorksheet outflow2Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "2 Outflow", 2);
            IWorksheet outflow3Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "3 Outflow", 3);
            IWorksheet outflow4Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "4 Outflow", 4);
            IWorksheet outflow5Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "5 Outflow", 5);
            IWorksheet outflow6Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "6 Outflow", 6);
            IWorksheet outflow7Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "7 Outflow", 7);
            IWorksheet outflow8Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "8 Outflow", 8);
            IWorksheet outflow9Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "9 Outflow", 9);
            IWorksheet outflow10Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "10 Outflow", 10);
            IWorksheet outflow11Sheet = BuildBucketOutflowSheet(templateWrapper, dataSeriesWrapper, "11 Outflow", 11);

            IWorksheet dashboardSheet = BuildDashboardSheet(templateWrapper);

            //Move worksheets to the front
            pctBBucketSheet.MoveBefore(templateWrapper.workbook.Worksheets[0]);
            dashboardSheet.MoveBefore(templateWrapper.workbook.Worksheets[0]);
            templateInfoSheet.MoveBefore(templateWrapper.workbook.Worksheets[0]);

            //Create Charts
            templateWrapper.InitializeChartData(pctBBucketSheet);

            // Outflow charts are placed at position 50 and inflow charts at 550, side by side.
            // Each pair moves down by tileSize, so the twelve rows start at 850, 1150 and so on,
            // up to 850 + 11 × 300 = 4150.
            int inflowColumn = 550;
            int outflowColumn = 50;
            int startRow = 850;
            int tileSize = 300;

            templateWrapper.CreateDashboardChart("<0 Bucket Outflow", outflow0Sheet, outflowColumn, startRow, 0);
            templateWrapper.CreateDashboardChart("<0 Bucket Inflow", inflow0Sheet, inflowColumn, startRow, 0);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".1 Bucket Outflow", outflow1Sheet, outflowColumn, startRow, 1);
            templateWrapper.CreateDashboardChart(".1 Bucket Inflow", inflow1Sheet, inflowColumn, startRow, 1);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".2 Bucket Outflow", outflow2Sheet, outflowColumn, startRow, 2);
            templateWrapper.CreateDashboardChart(".2 Bucket Inflow", inflow2Sheet, inflowColumn, startRow, 2);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".3 Bucket Outflow", outflow3Sheet, outflowColumn, startRow, 3);
            templateWrapper.CreateDashboardChart(".3 Bucket Inflow", inflow3Sheet, inflowColumn, startRow, 3);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".4 Bucket Outflow", outflow4Sheet, outflowColumn, startRow, 4);
            templateWrapper.CreateDashboardChart(".4 Bucket Inflow", inflow4Sheet, inflowColumn, startRow, 4);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".5 Bucket Outflow", outflow5Sheet, outflowColumn, startRow, 5);
            templateWrapper.CreateDashboardChart(".5 Bucket Inflow", inflow5Sheet, inflowColumn, startRow, 5);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".6 Bucket Outflow", outflow6Sheet, outflowColumn, startRow, 6);
            templateWrapper.CreateDashboardChart(".6 Bucket Inflow", inflow6Sheet, inflowColumn, startRow, 6);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".7 Bucket Outflow", outflow7Sheet, outflowColumn, startRow, 7);
            templateWrapper.CreateDashboardChart(".7 Bucket Inflow", inflow7Sheet, inflowColumn, startRow, 7);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".8 Bucket Outflow", outflow8Sheet, outflowColumn, startRow, 8);
            templateWrapper.CreateDashboardChart(".8 Bucket Inflow", inflow8Sheet, inflowColumn, startRow, 8);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(".9 Bucket Outflow", outflow9Sheet, outflowColumn, startRow, 9);
            templateWrapper.CreateDashboardChart(".9 Bucket Inflow", inflow9Sheet, inflowColumn, startRow, 9);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart("1 Bucket Outflow", outflow10Sheet, outflowColumn, startRow, 10);
            templateWrapper.CreateDashboardChart("1 Bucket Inflow", inflow10Sheet, inflowColumn, startRow, 10);
            startRow += tileSize;

            templateWrapper.CreateDashboardChart(">1 Bucket Outflow", outflow11Sheet, outflowColumn, startRow, 11);
            templateWrapper.CreateDashboardChart(">1 Bucket Inflow", inflow11Sheet, inflowColumn, startRow, 11);

            // The summary is placed using the offset of the last bucket row on the count sheet.
            PctBMigrationTemplateWrapper.CreateDashboardInflowOutflowSummary(templateWrapper.GetLastBucketRowOffset(pctBBucketSheet), dashboardSheet);

            dashboardSheet.Select();

            return ExcelReportsHelper.SaveExcelReport(templateWrapper.workbook);
        }

        /// <summary>
        /// For each quote date, every security's BBPCTB value on that date goes into the
        /// bucketizer. The per-bucket counts are written as one row, and the buckets are emptied
        /// afterwards. Emptying after each row keeps each row a single day's count rather than a
        /// running total.
        /// </summary>
        private IWorksheet BuildPctBBucketsSheet(PctBMigrationTemplateWrapper templateWrapper, DataSeriesWorkbookWrapper dataSeriesWrapper, string sheetName)
        {
            ReportProgress(100, "Building Bucket Count Sheet");
            List<DateTime> quoteDates = dataSeriesWrapper.GetQuoteDateTimes();
            List<WorkbookSecurity> securities = dataSeriesWrapper.GetAllSecurities();

            BucketizerRange bucketizer = templateWrapper.CreateBucketizer();
            IWorksheet bucketsSheet = templateWrapper.CreatePctBBucketSheet(bucketizer, sheetName);

            foreach (DateTime qDate in quoteDates)
            {
                foreach (WorkbookSecurity series in securities)
                {
                    double pctB = series["BBPCTB"].DataValue(qDate);
                    bucketizer.AddToBucket(pctB);
                }

                templateWrapper.AddPctBBucketCountRow(bucketsSheet, qDate, bucketizer);
                bucketizer.EmptyBuckets();
            }

            addDataName(bucketsSheet);

            return bucketsSheet;
        }

        /// <summary>
        /// Names ER_DATA as the used range minus every row from 0 through the header row, as an
        /// absolute R1C1 address. Example: with ER_HEADER_ROW on row 2, ER_DATA runs from row 3 to
        /// the last used row.
        /// </summary>
        private void addDataName(IWorksheet worksheet)
        {
            IRange headerRange = worksheet.Names["ER_HEADER_ROW"].RefersToRange;
            IRange rngData = worksheet.UsedRange.Subtract(worksheet.Range[0, 0, headerRange.Row, 0].EntireRow);
            worksheet.Names.Add("ER_DATA", "=" + rngData.GetAddress(true, true, ReferenceStyle.R1C1, true, null));
        }

        /// <summary>
        /// Each row shows where the securities that landed in bucket toBucketNum came from. For
        /// date i, each security with a %B value is bucketized. If it falls in toBucketNum, its %B
        /// from date i−1 is added to fromBucketizer, whose counts become the row. Example: 3
        /// securities in bucket 4 today that were in buckets 3, 4 and 4 give counts of 1 and 2
        /// under buckets 3 and 4.
        /// </summary>
        private IWorksheet BuildBucketInflowSheet(PctBMigrationTemplateWrapper templateWrapper, DataSeriesWorkbookWrapper dataSeriesWrapper, string sheetName, int toBucketNum)
        {
            // Progress is bucket number × 9, running from 0 for bucket 0 to 99 for bucket 11.
            ReportProgress(toBucketNum * 9, $"Building Bucket Inflow Sheet for Bucket {toBucketNum}");

            List<DateTime> dates = dataSeriesWrapper.GetQuoteDateTimes();
            List<WorkbookSecurity> securities = dataSeriesWrapper.GetAllSecurities();

            BucketizerRange bucketizer = templateWrapper.CreateBucketizer();
            BucketizerRange fromBucketizer = templateWrapper.CreateBucketizer();
            IWorksheet inflowOutflowSheet = templateWrapper.CreateInflowOutflowBucketSheet(bucketizer, sheetName);

            // The first bucket row will be entirely zeros because there is no previous day to calc inflow/outflow from.
            for (int i = 0; i < dates.Count; i++)
            {
                DateTime toDate = dates[i];
                if (i > 0)
                {
                    DateTime fromDate = dates[i - 1];
                    foreach (WorkbookSecurity series in securities)
                    {
                        double toPctB = series["BBPCTB"].DataValue(toDate);

                        if (!double.IsNaN(toPctB))
                        {
                            // bucketizer only serves to find the bucket number here and is never
                            // emptied in this method.
                            int toBucket = bucketizer.AddToBucket(toPctB).BucketNum;
                            double fromPctB = series["BBPCTB"].DataValue(fromDate);

                            if (toBucket == toBucketNum)
                            {
                                fromBucketizer.AddToBucket(fromPctB);
                            }
                        }
                    }
                }
                templateWrapper.AddInflowOutflowBucketCountRow(inflowOutflowSheet, toDate, fromBucketizer, toBucketNum);
                // Emptied after each row, so a row counts only one pair of consecutive dates.
                fromBucketizer.EmptyBuckets();
            }
            addDataName(inflowOutflowSheet);

            return inflowOutflowSheet;
        }

        /// <summary>
        /// Mirror of BuildBucketInflowSheet. Securities whose %B on the earlier date fell in
        /// fromBucketNum have their later-date %B bucketized into toBucketizer, so each row shows
        /// where that bucket's members went. Securities with NaN on the earlier date are skipped,
        /// and the first row stays at zero.
        /// </summary>
        private IWorksheet BuildBucketOutflowSheet(PctBMigrationTemplateWrapper templateWrapper, DataSeriesWorkbookWrapper dataSeriesWrapper, string sheetName, int fromBucketNum)
        {
            ReportProgress(fromBucketNum * 9, $"Building Bucket Outflow Sheet for Bucket {fromBucketNum}");
            List<DateTime> dates = dataSeriesWrapper.GetQuoteDateTimes();
            List<WorkbookSecurity> securities = dataSeriesWrapper.GetAllSecurities();

            BucketizerRange fromBucketizer = templateWrapper.CreateBucketizer();
            BucketizerRange toBucketizer = templateWrapper.CreateBucketizer();
            IWorksheet inflowOutflowSheet = templateWrapper.CreateInflowOutflowBucketSheet(fromBucketizer, sheetName);

            for (int i = 0; i < dates.Count; i++)
            {
                DateTime toDate = dates[i];
                if (i > 0)
                {
                    DateTime fromDate = dates[i - 1];
                    foreach (WorkbookSecurity series in securities)
                    {
                        double fromPctB = series["BBPCTB"].DataValue(fromDate);

                        if (!double.IsNaN(fromPctB))
                        {
                            int fromBucket = fromBucketizer.AddToBucket(fromPctB).BucketNum;
                            double toPctB = series["BBPCTB"].DataValue(toDate);

                            if (fromBucket == fromBucketNum)
                            {
                                toBucketizer.AddToBucket(toPctB);
                            }
                        }
                    }
                }
                templateWrapper.AddInflowOutflowBucketCountRow(inflowOutflowSheet, toDate, toBucketizer, fromBucketNum);
                toBucketizer.EmptyBuckets();
            }
            addDataName(inflowOutflowSheet);

            return inflowOutflowSheet;
        }


        /// <summary>
        /// These Build* helpers only delegate to the template wrapper's matching Create* method.
        /// </summary>
        private IWorksheet BuildDashboardSheet(PctBMigrationTemplateWrapper templateWrapper)
        {
            return templateWrapper.CreateDashboardSheet();
        }

        private IWorksheet BuildTemplateInfoSheet(PctBMigrationTemplateWrapper templateWrapper)
        {
            return templateWrapper.CreateTemplateInfoSheet();
        }

        private IWorksheet BuildParametersSheet(PctBMigrationTemplateWrapper templateWrapper)
        {
            return templateWrapper.CreateParametersSheet();
        }

        private IWorksheet BuildMigrationSummaryCountSheet(PctBMigrationTemplateWrapper templateWrapper)
        {
            return templateWrapper.CreateMigrationSummaryCountSheet();
        }
        private IWorksheet BuildMigrationSummaryPctSheet(PctBMigrationTemplateWrapper templateWrapper)
        {
            return templateWrapper.CreateMigrationSummaryPctSheet();
        }

        /// <summary>
        /// For each symbol with data, evaluates BB_PctB[B] over lookbackBars bars up to ReportDate.
        /// Each non-NaN value is stored under BBPCTB with its bar date, together with the title and
        /// number of the bucket it falls in. EndBuild is called once, after every symbol is
        /// processed.
        /// </summary>
        private DataSeriesWorkbookWrapper BuildBucketWorkbook(HashSet<string> symbols, BucketizerRange bucketizer, DateTime reportDate, int lookbackBars)
        {
            ReportProgress(0, "Bucketizing Securities");

            DataSeriesWorkbookWrapper workbookWrapper = DataSeriesWorkbookManager.Instance.GetDataWorkbook();

            int symbolCount = 0;

            DataManagerBase dataManager = SymbolList.GetDataManager();
            // EndTime uses InputReportDate, while the formula evaluation below uses ReportDate.
            dataManager.Limit = lookbackBars;
            dataManager.EndTime = InputReportDate;

            foreach (string symbol in symbols)
            {
                symbolCount++;
                // Progress is the share of symbols started, so the 3rd of 12 symbols reports 25.
                ReportProgress((int)(100 * symbolCount / (double)symbols.Count), $"Bucketizing: {symbol}");
                IDataProvider dataProvider = dataManager[symbol];

                if (dataProvider != null && dataProvider.Count > 0)
                {
                    FormulaData data = ExcelReportsHelper.GetFormulaData("BB_PctB[B]", dataProvider, ReportDate, lookbackBars);
                    List<DateTime> dates = dataProvider["DATE"].Select(d => DateTime.FromOADate(d)).ToList();

                    for (int i = 0; i < data.Length; i++)
                    {
                        // Values are matched to bar dates by position. This requires the DATE
                        // series to have at least data.Length entries.
                        DateTime date = dates[i];
                        double pctB = data[i];
                        if (!double.IsNaN(pctB))
                        {
                            workbookWrapper.AddDataPoint(symbol, "BBPCTB", date, pctB);

                            // Emptying before each single value means the first non-empty bucket
                            // is exactly the one that received it. The break then records one
                            // bucket name and number per date.
                            bucketizer.EmptyBuckets();
                            bucketizer.AddToBucket(pctB);
                            foreach (RangeBucket bucket in bucketizer.Buckets)
                            {
                                if (bucket.values.Count > 0)
                                {
                                    workbookWrapper.AddDataPoint(symbol, "BUCKETNAME", date, bucket.Title);
                                    workbookWrapper.AddDataPoint(symbol, "BUCKETNUM", date, bucket.BucketNum);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            workbookWrapper.EndBuild();
            return workbookWrapper;
        }
    }
}

/*
 * Builds a single-symbol probability report from an Excel template. For each hold period in the
 * template's range it runs a long, time-exit trade simulation and buckets each trade's favourable
 * and adverse excursion on the POT sheet and its final P/L percent on the POE sheet. It then
 * writes one probability column per hold period, plus a Links row pointing at that simulation's
 * report. populateHeaderValues must run on a sheet before outputBucketCol, because outputBucketCol
 * matches its buckets against the threshold values written into column 0. A missing POT or POE
 * sheet is skipped, while the Links sheet and the named setting cells are read without checks.
 */
using System;
using System.Collections.Generic;

using Edge = JalveVel.Edge;
using JalveVel.Core;
using JalveVel.Business;

using Newtonsoft.Json.Linq;

using SpreadsheetGear;
using System.Linq;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Reports 
{
    //================================================================================
    // ExcelPOTBOTTask
    //================================================================================
    internal class ExcelPOTBOTTask : ExcelTask
    {
        
        
        //--------------------------------------------------------------------------
        // Properties
        //
        public bool IsPOE { get; set; } = false;

        //--------------------------------------------------------------------------
        // Constructor(s) & Cleanup
        //------------------------------
        internal ExcelPOTBOTTask(IWorkbook templateWorkbook)
            : base(templateWorkbook) { }


        //--------------------------------------------------------------------------
        // DisplayName
        //------------------------------
        protected override string DisplayName
        {
            get
            {
                // The label depends only on IsPOE; createExcelWorkbook never reads IsPOE, so the
                // workbook built is the same for either value.
                string dspName = "POTBOT Template Task";
                if (IsPOE) dspName = "Probability Of Expiring Template Task";
                return dspName;
            }
        }

        //--------------------------------------------------------------------------
        // MinRequiredTemplateLicense
        //------------------------------
        public override Version MinRequiredTemplateLicense
        {
            get
            {
                // Setting IsPOE raises the required template licence from minor version 5 to minor
                // version 6.
                if(IsPOE) return new Version(2016, 6);
                return new Version(2016, 5);
            }
        }


        //--------------------------------------------------------------------------
        // DoExcelTask
        // 
        protected override bool DoExcelTask()
        {
            // Runs the whole build in this call and stores the saved report path; the returned
            // value is false in every case.
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        //--------------------------------------------------------------------------
        // createExcelWorkbook
        // 
        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            ReportProgress(0, "Creating Spreadsheet", 0.0);

            // One settings object per hold period; the list's count also sets how many data
            // columns populateHeaderValues sizes on each sheet.
            var tsSettings = getTradeSimulationSettings(base.templateWorkbook);

            INames names = templateWorkbook.Names;
            IRange symbolRange = names["ER_SETTING_SYMBOL"].RefersToRange;
            // The symbol is upper-cased and written back, so the saved report shows the same form
            // that is passed to the data manager and the simulation.
            string symbol = symbolRange.Text; symbol = symbol.ToUpper();
            symbolRange.Value = symbol;

            // The simulation is restricted to this one symbol through inclusionSymbols.
            HashSet<string> symbolList = new HashSet<string>();
            symbolList.Add(symbol);

            IRange fromRange = names["ER_SETTING_FROM"].RefersToRange;
            IRange toRange = names["ER_SETTING_TO"].RefersToRange;
            // Both dates are dereferenced with .Value further down, so if GetCellDate returns null
            // for a cell, the build stops with an InvalidOperationException.
            DateTime? fromDate = ExcelReportsHelper.GetCellDate(fromRange);
            DateTime? toDate = ExcelReportsHelper.GetCellDate(toRange);
            // Every bucketizer in this file is created with (1.0, granularity), so the threshold
            // rows in column 0 and the counted buckets share identical thresholds.
            double granularity = Convert.ToDouble(names["ER_SETTING_GRANULARITY"].RefersToRange.Value);

            // One column index is shared by both sheets. It is set from whichever sheet is read
            // last (POE when present) and is advanced once per hold period that has trades.
            int startDataCol = 0;

            
            IRange probTableDataRange_POT = null;
            IRange startDataCol_POT = null;
            IRange headerRowRange_POT = null;
            IRange lastDateRange_POT = null;
            IRange lastCloseRange_POT = null;
            IRange numEventsRange_POT = null;

            IRange outputRange_POT = null;
            IRange outputHeaderRange_POT = null;

            IRange probTableDataRange_POE = null;
            IRange startDataCol_POE = null;
            IRange headerRowRange_POE = null;
            IRange lastDateRange_POE = null;
            IRange lastCloseRange_POE = null;
            IRange numEventsRange_POE = null;

            IRange outputRange_POE = null;
            IRange outputHeaderRange_POE = null;

            // Caching and the date window are set before either sheet is read, and the same
            // manager serves both sheets' last-bar lookups.
            var dataManager = SymbolList.GetDataManager();
            dataManager.IsBarSeriesCachingEnabled = true;
            dataManager.IsDataProviderCachingEnabled = true;

            dataManager.StartTime = fromDate.Value;
            dataManager.EndTime = toDate.Value;

            IWorksheet potSheet = templateWorkbook.Worksheets["POT"];
            if (potSheet != null)
            {
                probTableDataRange_POT = ExcelReportsHelper.GetWorksheetDataRange(potSheet);
                startDataCol_POT = ExcelReportsHelper.GetFirstRangeWithNamePrefix(potSheet, "ER_START_DATA_COL");
                startDataCol = startDataCol_POT.Column;
                headerRowRange_POT = ExcelReportsHelper.GetWorksheetHeaderRowRange(potSheet);
                lastDateRange_POT = ExcelReportsHelper.GetFirstRangeWithNamePrefix(potSheet, "ER_LAST_DATE");
                lastCloseRange_POT = ExcelReportsHelper.GetFirstRangeWithNamePrefix(potSheet, "ER_LAST_CLOSE");
                numEventsRange_POT = ExcelReportsHelper.GetFirstRangeWithNamePrefix(potSheet, "ER_NUM_EVENTS");

                // These are the formatting sources: a cell of the template data area, and the
                // header row with the row above it, both at the start column. outputBucketCol
                // copies their formats onto each new column.
                outputRange_POT = probTableDataRange_POT[probTableDataRange_POT.Row, startDataCol_POT.Column];
                outputHeaderRange_POT = headerRowRange_POT[-1, startDataCol_POT.Column, 0, startDataCol_POT.Column];

                // This call writes the threshold rows and the last bar's date and close, then
                // resizes the table and redefines ER_DATA, so the data range is read again
                // afterwards to cover the new rows.
                populateHeaderValues(potSheet, symbol, granularity, tsSettings.Count, probTableDataRange_POT, startDataCol_POT, headerRowRange_POT, lastDateRange_POT, lastCloseRange_POT, numEventsRange_POT, dataManager);
                probTableDataRange_POT = ExcelReportsHelper.GetWorksheetDataRange(potSheet);
            }

            // Same setup for the POE sheet; if both sheets exist, startDataCol now holds the POE
            // start column for both.
            IWorksheet poeSheet = templateWorkbook.Worksheets["POE"];
            if (poeSheet != null)
            {
                probTableDataRange_POE = ExcelReportsHelper.GetWorksheetDataRange(poeSheet);
                startDataCol_POE = ExcelReportsHelper.GetFirstRangeWithNamePrefix(poeSheet, "ER_START_DATA_COL");
                startDataCol = startDataCol_POE.Column;
                headerRowRange_POE = ExcelReportsHelper.GetWorksheetHeaderRowRange(poeSheet);
                lastDateRange_POE = ExcelReportsHelper.GetFirstRangeWithNamePrefix(poeSheet, "ER_LAST_DATE");
                lastCloseRange_POE = ExcelReportsHelper.GetFirstRangeWithNamePrefix(poeSheet, "ER_LAST_CLOSE");
                numEventsRange_POE = ExcelReportsHelper.GetFirstRangeWithNamePrefix(poeSheet, "ER_NUM_EVENTS");

                outputRange_POE = probTableDataRange_POE[probTableDataRange_POE.Row, startDataCol_POE.Column];
                outputHeaderRange_POE = headerRowRange_POE[-1, startDataCol_POE.Column, 0, startDataCol_POE.Column];

                populateHeaderValues(poeSheet, symbol, granularity, tsSettings.Count, probTableDataRange_POE, startDataCol_POE, headerRowRange_POE, lastDateRange_POE, lastCloseRange_POE, numEventsRange_POE, dataManager);
                probTableDataRange_POE = ExcelReportsHelper.GetWorksheetDataRange(poeSheet);
            }

            // Each run gets its own subfolder; Links rows refer to the simulation reports inside
            // it by relative path.
            string tsReportsFolderPath = ExcelReportsHelper.CreateUniqueReportsSubfolder("Trade Simulation Reports");

            IWorksheet linksSheet = templateWorkbook.Worksheets["Links"];
            IRange linksHeaderRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(linksSheet);
            IRange linksSymbolRange = ExcelReportsHelper.GetWorksheetSymbolColRange(linksSheet);
            IRange linksDataFillRange = ExcelReportsHelper.GetDataFillRange(linksSheet);
            // The "Column" and "Link" header cells are found by exact whole-cell text, and their
            // columns receive each row's start column and hyperlink.
            IRange linksColumnRange = linksHeaderRange.Find("Column", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);
            IRange linksLinkRange = linksHeaderRange.Find("Link", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);

            // Links rows start directly under the header and advance by one per hold period that
            // produced trades.
            int rowOffset = linksHeaderRange.Row + 1;

            // This holds the largest trade count across all simulations and is written to both
            // sheets' event-count cell at the end: runs with 40, 52 and 47 trades give 52.
            int maxEventsForAllTS = 0;
            foreach (TradeSimulationSettings tsSettingItem in tsSettings)
            {
                TaskTradeSimulation tsTask = new TaskTradeSimulation(tsSettingItem);
                tsTask.inclusionSymbols = symbolList;
                tsTask.From = fromDate.Value;
                tsTask.To = toDate.Value;
                tsTask.IncludeDailyEquity = false;
                tsTask.InputReportFolder = System.IO.Path.Combine(tsReportsFolderPath);
                tsTask.SymbolList = base.SymbolList;
                // The report file is opened right after TaskStart returns, so this call has to
                // finish the simulation and save its report first.
                tsTask.TaskStart(progress);

                IWorksheet tradeListSheet = SpreadsheetGear.Factory.GetWorkbook(tsTask.ReportFilename).Worksheets["Trade List"];
                IRange tlDataFillRange = ExcelReportsHelper.GetDataFillRange(tradeListSheet);
                // Trade-list columns are located through the sheet's defined names rather than
                // fixed positions.
                int tlMFEPCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListSheet, "TL_HDR_MFEP");
                int tlMAEPCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListSheet, "TL_HDR_MAEP");
                int tlLengthCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListSheet, "TL_HDR_LENGTH");
                int tlSymbolCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListSheet, "TL_HDR_SYMBOL");
                int tlPLpercentCol = ExcelReportsHelper.GetColNumReferredToByName(tradeListSheet, "TL_HDR_PLP");
                bool hasNoTrades = false;
                // One data row with an empty symbol cell counts as no trades. That hold period
                // then gets no probability column and no Links row, and startDataCol is not
                // advanced, so the next hold period takes its column.
                if (tlDataFillRange.RowCount == 1 && string.IsNullOrEmpty( tlDataFillRange[rangeRow: 0, columnIndex: tlSymbolCol].Text))
                {
                    hasNoTrades = true;
                    continue;
                }

                // Fresh bucketizers are made per hold period, built with the same arguments as in
                // populateHeaderValues so their ascending thresholds line up with the rows in
                // column 0.
                BucketizerLE BLEPOT = ExcelPOTBOTCommon.CreateBucketizerLE(1.0, granularity);
                BucketizerGE BGEPOT = ExcelPOTBOTCommon.CreateBucketizerGE(1.0, granularity);

                BucketizerLE BLEPOE = ExcelPOTBOTCommon.CreateBucketizerLE(1.0, granularity);
                BucketizerGE BGEPOE = ExcelPOTBOTCommon.CreateBucketizerGE(1.0, granularity);

                int holdPeriod = int.MinValue;
                int underAndOverCount_POT = int.MinValue;
                int underAndOverCount_POE = int.MinValue;

                if (hasNoTrades == false)
                {
                    // The first trade's length becomes the column header and the reference length
                    // for the filter below.
                    holdPeriod = Convert.ToInt32(tlDataFillRange[rangeRow: 0, columnIndex: tlLengthCol].Value);

                    // The trade count here includes rows that the length filter later leaves out
                    // of the buckets.
                    maxEventsForAllTS = Math.Max(maxEventsForAllTS, tlDataFillRange.RowCount);

                    foreach (IRange r in tlDataFillRange.Rows)
                    {
                        double mfep = Convert.ToDouble(r[rangeRow: 0, columnIndex: tlMFEPCol].Value);
                        double maep = Convert.ToDouble(r[rangeRow: 0, columnIndex: tlMAEPCol].Value);

                        int eventLength = Convert.ToInt32(r[rangeRow: 0, columnIndex: tlLengthCol].Value);
                        double plPercent = Convert.ToDouble(r[rangeRow: 0, columnIndex: tlPLpercentCol].Value);



                        // Only trades whose length equals the first trade's are counted; a trade
                        // of any other length adds nothing to any bucket.
                        if (holdPeriod == eventLength)
                        {
                            // POT puts the best move (MFE%) into the greater-or-equal buckets and
                            // the negated adverse move into the less-or-equal ones, while POE puts
                            // the same final P/L% into both directions.
                            BGEPOT.AddToBuckets(mfep);
                            BLEPOT.AddToBuckets(-maep); // add it as negative number to make it come last (this makes it easier to do curve fitting)
                            BGEPOE.AddToBuckets(plPercent);
                            BLEPOE.AddToBuckets(plPercent);
                        }
                    }
                    // The ratio denominator is the mean of both bucketizers' counts, truncated:
                    // CountVal 41 and 40 give 81 / 2 = 40.5, stored as 40.
                    underAndOverCount_POT = (int)(((double)BLEPOT.CountVal + BGEPOT.CountVal) / 2.0);
                    underAndOverCount_POE = (int)(((double)BLEPOE.CountVal + BGEPOE.CountVal) / 2.0);
                }

                // Both sheets receive this hold period at the same column index, starting at their
                // table's first data row.
                if (potSheet != null)
                    outputBucketCol(potSheet, outputRange_POT, outputHeaderRange_POT, holdPeriod, probTableDataRange_POT.Row, startDataCol, underAndOverCount_POT, BLEPOT, BGEPOT); //this is the bucket output

                if (poeSheet != null)
                    outputBucketCol(poeSheet, outputRange_POE, outputHeaderRange_POE, holdPeriod, probTableDataRange_POE.Row, startDataCol, underAndOverCount_POE, BLEPOE, BGEPOE); //this is the bucket output

                //---------------- [ Output the 2 drildown rows on the link page ]--------------------

                IRange destRange = linksSheet.Range[rowOffset, linksDataFillRange.Column, rowOffset, linksDataFillRange.Column + linksDataFillRange.ColumnCount - 1];
                // The first Links data row already exists in the template; each later row first
                // copies it, so it gets the same content and formats before its values are
                // overwritten.
                if(rowOffset != linksDataFillRange.Row)
                    linksDataFillRange[0, 0, 0, linksDataFillRange.ColumnCount - 1].Copy(destRange);
                linksSheet.Range[rowOffset, linksSymbolRange.Column].Value = symbol;
                linksSheet.Range[rowOffset, linksColumnRange.Column].Value = startDataCol;
                // The link is built from the subfolder name and file name only, giving a path
                // relative to the report rather than an absolute one.
                string tsRelativeHyperlink = ".\\" + System.IO.Path.GetFileName(tsReportsFolderPath) + "\\" + System.IO.Path.GetFileName(tsTask.ReportFilename);
                linksSheet.Range[rowOffset, linksLinkRange.Column].Value = tsRelativeHyperlink;
                // ER_DATA on the Links sheet is redefined to include the new row, and the fill
                // range is re-read so the next iteration extends the grown range.
                linksSheet.Names.Add("ER_DATA", "=" + linksDataFillRange.Union(destRange));
                linksDataFillRange = ExcelReportsHelper.GetDataFillRange(linksSheet);

                rowOffset++;
                // The next hold period writes one column further to the right, since the index
                // increases.
                startDataCol++; //move the start data range to the left
            }


            // Finishing runs only after all columns exist, because RemoveZeroRows and formatSheet
            // act on the final table. POT is selected last, so when present it is the active sheet
            // at save time.
            if (poeSheet != null)
            {
                numEventsRange_POE.Value = maxEventsForAllTS;
                ExcelPOTBOTCommon.RemoveZeroRows(poeSheet, probTableDataRange_POE, startDataCol_POE);
                formatSheet(poeSheet, startDataCol_POE);
                poeSheet.Select();
            }
            if (potSheet != null)
            {
                numEventsRange_POT.Value = maxEventsForAllTS;
                ExcelPOTBOTCommon.RemoveZeroRows(potSheet, probTableDataRange_POT, startDataCol_POT);
                formatSheet(potSheet, startDataCol_POT);
                potSheet.Select();
            }

            // Saves the filled template and returns the path that DoExcelTask stores as
            // ReportFilename.
            string resultString = ExcelReportsHelper.SaveExcelReport(templateWorkbook);

            return resultString;
        }


        /// <summary>
        /// Applies three colour scales over the probability columns only, from the start column to
        /// the last data column, leaving the column-0 thresholds unformatted. Hue 357 covers 0 to
        /// 0.1, hue 45 covers 0.1 to 0.5 and hue 136 covers 0.5 to 1.0, so a ratio of 0.3 lands in
        /// the middle band. Nothing happens when no data range is found.
        /// </summary>
        void formatSheet(IWorksheet worksheet, IRange dataStartColRange)
        {
            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(worksheet);
            if (dataRange != null)
            {
                IRange probRange = dataRange[rangeRow: 0, columnIndex: dataStartColRange.Column, lastRangeRow: dataRange.RowCount - 1, lastColumnIndex: dataRange.ColumnCount - 1];
                ExcelReportsHelper.FormatRangeUsingColorScale(probRange, 357.0f, 0.0, 0.1); //red
                ExcelReportsHelper.FormatRangeUsingColorScale(probRange, 45.0f, 0.1, (double)0.5f); //yellow
                ExcelReportsHelper.FormatRangeUsingColorScale(probRange, 136.0f, 0.5, (double)1.0f); //green
            }
        }

        //--------------------------------------------------------------------------
        // populateHeaderValues
        // 
        void populateHeaderValues(IWorksheet probSheet, string symbol, double granularity, int colCount, IRange dataRange, IRange dataStartColRange, IRange headerRowRange, IRange lastDateRange, IRange lastCloseRange, IRange numEventsRange, DataManagerBase dataManager)
        {
            // Without bars for the symbol the method returns before writing anything, leaving the
            // table and ER_DATA as they are in the template.
            Edge.BarSeries primaryBarSeries = dataManager.GetBarSeries(symbol);
            if (primaryBarSeries == null || primaryBarSeries.Count == 0)
                return;

            double lastClose = primaryBarSeries.Close[primaryBarSeries.Count - 1];
            DateTime lastBarDt = primaryBarSeries.Date[primaryBarSeries.Count - 1];
            lastDateRange.Value = probSheet.Workbook.DateTimeToNumber(lastBarDt);
            lastCloseRange.Value = lastClose;

            // Thresholds go down column 0, starting at the table's first data row.
            int row = dataRange.Row;
            int col = 0;
            // Both bucketizers are sorted ascending, the same way outputBucketCol sorts them, so
            // row i holds bucket i's threshold.
            BucketizerGE BGE = ExcelPOTBOTCommon.CreateBucketizerGE(1.0, granularity);
            BGE.Sort(Edge.SortDirection.ASC);
            BucketizerLE BLE = ExcelPOTBOTCommon.CreateBucketizerLE(1.0, granularity);
            BLE.Sort(Edge.SortDirection.ASC);

            // The table gets GE buckets first, then LE buckets: 20 + 20 buckets make 40 rows. Its
            // columns run from 0 to start column + colCount - 1, one per hold period, so start
            // column 2 with 4 settings gives columns 0 to 5.
            int buckTotal = BGE.Buckets.Count + BLE.Buckets.Count;

            // POT & POE adding rows
            dataRange = dataRange[rangeRow: 0, columnIndex: 0, lastRangeRow: buckTotal - 1, lastColumnIndex: dataStartColRange.Column + colCount - 1];
            // FillDown copies the first template row into the added rows; a one-row table needs no
            // fill.
            if (dataRange.RowCount > 1)
                dataRange.FillDown();

            // ER_DATA is redefined to the resized table as an absolute R1C1 address; callers
            // re-read the data range after this method returns.
            probSheet.Names.Add("ER_DATA", "=" + dataRange.GetAddress(true, true, ReferenceStyle.R1C1, true));


            // Thresholds are stored as numbers shown as percentages; outputBucketCol later
            // compares these exact double values with its own bucket thresholds.
            foreach (ThresholdBucket bucket in BGE.Buckets)
            {
                double over = bucket.Threshold;
                probSheet.Range[row, col].NumberFormat = "0.00%";
                probSheet.Range[row, col].Value = over;
                row++;
            }


            foreach (ThresholdBucket bucket in BLE.Buckets)
            {
                double under = bucket.Threshold;
                probSheet.Range[row, col].NumberFormat = "0.00%";
                probSheet.Range[row, col].Value = under;
                row++;
            }
        }


        //
        // outputBucketCol
        //
        private static void outputBucketCol(
            IWorksheet worksheet,
            IRange formatSourceDataRange,
            IRange formatSourceHeaderRange,
            int headerVal,
            int startRow,
            int col,
            int totalCount,
            BucketizerLE ble,
            BucketizerGE bge
            )
        {
            // Go through a set of bucketized values and fill an Excel column
            // with output values that go down the column,
            // one for every bucketized Excel cell

            int startCol = startRow;

            // The header formats are copied into the two cells above the first data row of this
            // column. The lower cell then gets the hold period and the upper one gets
            // ble.CountVal.
            formatSourceHeaderRange.Copy(worksheet.Range[startRow - 2, col, startRow - 1, col], PasteType.Formats, PasteOperation.None, false, false);
            worksheet.Range[startRow - 1, col].Value = headerVal; //output the header value
            worksheet.Range[startRow - 2, col].Value = ble.CountVal; //insert extra count value for events that never went through stop loss

            // The variable startCol holds the current row. Buckets are walked in the order
            // populateHeaderValues wrote them, GE then LE and both ascending, and the row advances
            // for every bucket, matched or not, so bucket i always maps to row startRow + i.
            bge.Sort(Edge.SortDirection.ASC);
            foreach (var b in bge.Buckets)
            {
                double denom = totalCount;
                // Each cell gets the bucket size over totalCount: 12 values over 40 give 0.3.
                // Because the division is in double, a totalCount of zero yields Infinity or NaN
                // instead of an exception.
                double ratio = (double)b.values.Count / denom;
            
                // Column 0 must hold a number on this row. The ratio is written only where that
                // number equals the bucket threshold exactly; on a mismatch the cell stays blank
                // and unformatted.
                double excelRangeVal = (double)(worksheet.Range[startCol, 0].Value);
                if (excelRangeVal == b.Threshold)
                {
                    formatSourceDataRange.Copy(worksheet.Range[startCol, col], PasteType.Formats, PasteOperation.None, false, false);

                    worksheet.Range[startCol, col].Value = ratio;
                }
                startCol++;
            }

            ble.Sort(Edge.SortDirection.ASC);// need to keep in ascending to line up with insert for row values
            foreach (var b in ble.Buckets)
            {
                double denom = totalCount;
                double ratio = (double)b.values.Count / denom;

                double excelRangeVal = (double)(worksheet.Range[startCol, 0].Value);

                if (excelRangeVal == b.Threshold)
                {
                    formatSourceDataRange.Copy(worksheet.Range[startCol, col], PasteType.Formats, PasteOperation.None, false, false);

                    worksheet.Range[startCol, col].Value = ratio;
                }
                 startCol++;
            }
        }


        //--------------------------------------------------------------------------
        // getTradeSimulationSettings
        private static List<TradeSimulationSettings> getTradeSimulationSettings(IWorkbook workbook)
        {
            List<TradeSimulationSettings> settingsList = new List<TradeSimulationSettings>();

            INames names = workbook.Names;
            IRange scriptRange = names["ER_SETTING_SCRIPT"].RefersToRange;
            IRange fromRange = names["ER_SETTING_HOLD_FROM"].RefersToRange;
            IRange toRange = names["ER_SETTING_HOLD_TO"].RefersToRange;
            IRange incrementRange = names["ER_SETTING_HOLD_INCREMENT"].RefersToRange;

            int holdPeriodFrom = Convert.ToInt32(fromRange.Value);
            int holdPeriodTo = Convert.ToInt32(toRange.Value);
            int holdPeriodIncrement = Convert.ToInt32(incrementRange.Value);

            // Builds one setting per hold period from HOLD_FROM to HOLD_TO inclusive, stepping by
            // HOLD_INCREMENT: 5, 20, 5 gives 5, 10, 15, 20. A start above the end gives an empty
            // list, and the caller then writes no columns.
            for (int hp = holdPeriodFrom; hp <= holdPeriodTo; hp += holdPeriodIncrement)
            {
                TradeSimulationSettings settings = new TradeSimulationSettings();

                // Each setting is a long trade entered and exited at the next open, with a time
                // exit after hp bars, duplicates allowed but not scaled into, and ExitOnLastBar
                // set. The entry script is the cell's displayed text.
                settings.Side = Edge.Side.Long;
                settings.EntryScript = scriptRange.Text;
                settings.EntryBarAndPrice = TradeBar.NextOpen;
                settings.ExitBarAndPrice = TradeBar.NextOpen;
                settings.ExitType = TradeExitCondition.Time;
                settings.HoldPeriod = hp;
                settings.AllowDuplicates = true;
                settings.ScaleInDuplicates = false;
                settings.ExitOnLastBar = true;

                settingsList.Add(settings);
            }

            return settingsList;
        }
    }
}

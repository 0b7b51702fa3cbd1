/*
 * Turns trade-list workbooks into threshold buckets grouped by trade length, then writes them as a
 * probability grid on a template sheet. The static BucketizeFile reads excursion columns straight
 * from a trade list. The instance BucketizeFile replays each trade over price data bar by bar and
 * raises progressing as it goes. Both fill a dictionary keyed by bar count with Bucketizers built
 * by CreateBucketizerGE and CreateBucketizerLE. Callers then run PopulateHeaderValues,
 * outputBucketCol once per length, RemoveZeroRows and formatSheet; row matching in outputBucketCol
 * needs PopulateHeaderValues to have used the same granularity.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;
using Edge = JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
using ChartScriptLibrary = JalveVel.Edge.Scripting.ChartScriptLibrary;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using JalveVel.Business;
using System.Linq;

namespace JalveVel.Reports
{
    class ExcelPOTBOTCommon
    {
        #region Events
        /// <summary>
        /// Raised by the instance BucketizeFile once for each trade in its sorted list, before any
        /// skip checks.
        /// </summary>
        internal event EventHandler<TaskProgressingEventArgs> progressing;
        protected void RaiseProgressing(int percentComplete, string currentText, double duration)
        {
            if (progressing != null)
            {
                progressing(this, new TaskProgressingEventArgs(percentComplete, currentText, duration));
            }
        }
        #endregion

        #region Bucketizers
        /// <summary>
        /// One set per trade length. The _POT pair receives excursion values and the _POE pair the
        /// close change from entry; the static BucketizeFile fills only the _POT pair and leaves
        /// the _POE properties null.
        /// </summary>
        internal class Bucketizers
        {
            public BucketizerGE BucketizerGE_POT { get; set; }
            public BucketizerLE BucketizerLE_POT { get; set; }

            public BucketizerGE BucketizerGE_POE { get; set; }
            public BucketizerLE BucketizerLE_POE { get; set; }
        }

        /// <summary>
        /// Accumulator filled by getMFEMAE; both fields start at 0, so MFE never ends below 0 and
        /// MAE never above 0.
        /// </summary>
        internal class MFEMAE
        {
            public double MFE;
            public double MAE;
        }
        #endregion
                
        #region static helper methods
        /// <summary>
        /// Opens a trade-list workbook from disk and adds each trade's stored MFEP and MAEP to the
        /// bucketizers for its bar length. Returns false, adding nothing, when there is no
        /// workbook, no Trade List sheet, or the Trade Summary reports zero trades. Unlike the
        /// instance overload, it recomputes nothing from prices.
        /// </summary>
        public static bool BucketizeFile(string filename, Dictionary<int, Bucketizers> dict, double granularity)
        {
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(filename);
            if (workbook == null)
                return false;

            var tradeSheet = workbook.Worksheets["Trade List"];
            if (tradeSheet == null)
                return false;

            TSSummaryWrapper tss = new TSSummaryWrapper(workbook.Worksheets["Trade Summary"]);
            if (Convert.ToInt32(tss.TradeCountAll.Value) == 0)
            {
                return false;
            }

            // Each row of the filled data area is one trade; columns are found through the sheet's
            // TL_HDR_ names rather than by fixed position.
            IRange rng = tradeSheet.GetDataFillRange();
            int mfepnamedcol = tradeSheet.GetColNumReferredToByName("TL_HDR_MFEP");
            int maepnamedcol = tradeSheet.GetColNumReferredToByName("TL_HDR_MAEP");
            int lengthnamedcol = tradeSheet.GetColNumReferredToByName("TL_HDR_LENGTH");
            int symbolnamedcol = tradeSheet.GetColNumReferredToByName("TL_HDR_SYMBOL");
            int plpnamedcol = tradeSheet.GetColNumReferredToByName("TL_HDR_PLP");
            int exitreasonnamedcol = tradeSheet.GetColNumReferredToByName("TL_HDR_EXITREASON");

            foreach (IRange row in rng.Rows)
            {
                // The exit-reason match ignores case.
                if (string.Compare(row[0, exitreasonnamedcol].Text, "Last Bar", true) == 0)
                {
                    // ignore LastBar exits which are bogus trades of length 1
                    continue;
                }
                double mfep = Convert.ToDouble(row[0, mfepnamedcol].Value);
                double maep = Convert.ToDouble(row[0, maepnamedcol].Value);
                int len = Convert.ToInt32(row[0, lengthnamedcol].Value);
                string symbol = row[0, symbolnamedcol].Text;

                // The first trade of a new length creates its buckets, with thresholds from 0 up
                // to 1 for GE and from 0 down to -1 for LE.
                if (!dict.ContainsKey(len))
                {
                    var bleStart = CreateBucketizerLE(1.0, granularity);
                    var bgeStart = CreateBucketizerGE(1.0, granularity);

                    dict.Add(len, new Bucketizers()
                                                        {
                                                            BucketizerLE_POT = bleStart,
                                                            BucketizerGE_POT = bgeStart
                                                        }
                    );
                }

                Bucketizers b = dict[len];

                b.BucketizerGE_POT.AddToBuckets(mfep);
                // MAEP is negated before it goes into the LE bucketizer, whose thresholds are zero
                // or negative.
                b.BucketizerLE_POT.AddToBuckets(-maep);
            }
            return true;

        }

        /// <summary>
        /// Replays each trade over its symbol's price series and, for every bar the trade was open,
        /// records the excursion and close change so far under the key bars-since-entry. A trade
        /// spanning bars 10 to 12, with both end bars counted, adds one sample each to lengths 1, 2
        /// and 3, so one trade feeds several columns. Returns false on the same workbook, sheet and
        /// zero-trade checks as the static overload, and true otherwise, even if every trade is
        /// skipped.
        /// </summary>
        public bool BucketizeFile(SpreadsheetGear.IWorkbook workbook, Dictionary<int, Bucketizers> dict, 
            double granularity, DateTime? from, DateTime? to, DataProvider.DataManagerBase dataManager)
        {
            if (workbook == null)
                return false;

            var tradeSheet = workbook.Worksheets["Trade List"];
            if (tradeSheet == null)
                return false;

            TSSummaryWrapper tss = new TSSummaryWrapper(workbook.Worksheets["Trade Summary"]);
            if (Convert.ToInt32(tss.TradeCountAll.Value) == 0)
            {
                return false;
            }

            // Settings come from the sheet named by TSSimulationSettingsWrapper, or from a sheet
            // called Trade Parameters when that one is absent.
            var tradeParameterSheet = workbook.Worksheets[TSSimulationSettingsWrapper.WorksheetName];
            if (tradeParameterSheet == null)
                tradeParameterSheet = workbook.Worksheets["Trade Parameters"];
            // Parameter text containing Close means entry or exit happens at the bar close; these
            // flags decide below whether a trade's first and last bars are sampled.
            bool EnterAtClose = ExcelReportsHelper.TryGetNamedRange(tradeParameterSheet, "PARAM_ENTRYBAR").Text.Contains("Close");
            bool ExitAtClose  = ExcelReportsHelper.TryGetNamedRange(tradeParameterSheet, "PARAM_EXITBAR").Text.Contains("Close");

            List<TradeListItem> tradelist
              = getTradeListFromTradesSheet(tradeSheet).OrderBy(x=>x.EntryDate).ToList();

            // Name of the chart formula evaluated on each symbol's data. Its H and L sub-series
            // supply highs and lows, and its own values supply the entry reference and the close
            // change.
            string market = "MAIN";

            int total = tradelist.Count;
            int itemNum = 0;

            foreach (TradeListItem item in tradelist)
            {
                int progress = (int)(itemNum / (double)total * 100.0);
                RaiseProgressing(progress, string.Format("Bucketizing Item: {0}", itemNum), 0);
                // Symbols that the data manager cannot supply, or that have no bars, are skipped.
                var dataProvider = dataManager[item.Symbol];

                if (dataProvider == null || dataProvider.Count == 0)
                    continue;

                FormulaData fdM = ChartScriptLibrary.GetFormulaByName(market).GetFormulaData(dataProvider, market);
                FormulaData fdH = fdM["H"];
                FormulaData fdL = fdM["L"];
                
                // Bar dates are stored as OLE Automation numbers; the BinarySearch calls below
                // need this list in ascending order.
                var convertDateList = dataProvider["DATE"].ToList().ConvertAll(x=>DateTime.FromOADate(x));

                // do not evaluate trades that don't meet the date filters
                if (from.HasValue && item.EntryDate < from.Value)
                    continue;

                if (to.HasValue && item.EntryDate > to.Value)
                    continue;

                // A date that is not found yields the complement of the next later bar's index, so
                // an entry between bars starts at the first bar after it. For example, bars on
                // days 1, 2 and 4 with entry on day 3 give ~2, which becomes index 2. An entry
                // after the last bar skips the trade.
                int idxFrom = convertDateList.BinarySearch(item.EntryDate);
                if (idxFrom < 0)
                {
                    idxFrom = ~idxFrom; 
                    if (idxFrom == convertDateList.Count)
                        continue;
                }

                // The exit bar is found the same way; an exit past the last bar drops the whole
                // trade, not just its tail.
                int idxTo = convertDateList.BinarySearch(item.ExitDate);
                if (idxTo < 0)
                {
                    idxTo = ~idxTo;
                    if (idxTo == convertDateList.Count)
                        continue;
                }

                // Every percentage for this trade is measured against the formula value at the
                // entry bar, even when that bar itself is not sampled.
                var startVal = fdM[idxFrom];
                // Walks every bar from entry to exit inclusive. The entry bar is not sampled with
                // EnterAtClose, and the exit bar is not sampled without ExitAtClose.
                for (int curIdx = idxFrom; curIdx <= idxTo; curIdx++)
                {
                    if (curIdx == idxFrom && EnterAtClose)
                    {
                        continue;
                    }
                    if (curIdx == idxTo && !ExitAtClose)
                    {
                        continue;
                    }

                    MFEMAE mfemae = new MFEMAE();
                    // Passing true for exitAtClose makes getMFEMAE include curIdx itself, so the
                    // excursion covers bars up to and including the current one.
                    getMFEMAE(idxFrom, curIdx, startVal, fdH, fdL, mfemae, EnterAtClose, true);

                    double mfep = mfemae.MFE;
                    double maep = mfemae.MAE;

                    double closePctChg = getClosePctChg(curIdx, startVal, fdM, EnterAtClose, ExitAtClose);

                    double poePlus = closePctChg;
                    double poeMinus = closePctChg;
                    
                    // Length counts from the entry bar, so the bar after entry is length 2 even
                    // when the entry bar was not sampled.
                    int len = curIdx - idxFrom + 1;

                    if (!dict.ContainsKey(len))
                    {
                        var bleStart = CreateBucketizerLE(1.0, granularity);
                        var bgeStart = CreateBucketizerGE(1.0, granularity);

                        var bleEnd = CreateBucketizerLE(1.0, granularity);
                        var bgeEnd = CreateBucketizerGE(1.0, granularity);

                        dict.Add(len, new Bucketizers()
                                          {
                                              BucketizerLE_POT = bleStart,
                                              BucketizerGE_POT = bgeStart,

                                              BucketizerLE_POE = bleEnd,
                                              BucketizerGE_POE = bgeEnd
                                          }
                        );
                    }

                    Bucketizers bucket = dict[len];

                    // Each sampled bar adds one sample to both pairs for its length; the POE pair
                    // puts the same close change into both its GE and its LE bucketizer.
                    bucket.BucketizerGE_POT.AddToBuckets(mfep);
                    bucket.BucketizerLE_POT.AddToBuckets(maep);

                    bucket.BucketizerGE_POE.AddToBuckets(closePctChg);
                    bucket.BucketizerLE_POE.AddToBuckets(closePctChg);
                }
                itemNum++;
            }
            return true;
        }

        /// <summary>
        /// Returns the middle value after sorting. For 1, 2, 3, 4 the count is 4 and half is 2,
        /// giving (3 + 2) / 2 = 2.5. An empty list throws from ElementAt.
        /// </summary>
        private static double calcMedian(List<double> list)
        {
            int count = list.Count();
            int half = list.Count() / 2;
            var ordered = list.OrderBy(n=>n);
            
            double m;

            // if even, take average of two middles, otherwise use the middle
            if (count % 2 == 0)
                m = (ordered.ElementAt(half) + ordered.ElementAt(half-1)) / 2.0;
            else
                m = ordered.ElementAt(half);
            return m;
        }

        static double calcMean(List<double> list)
        {
            return list.Average();
        }

        /// <summary>
        /// Finds the highest bar high from the trade's entry bar through the bar at date. The entry
        /// bar counts only when buyAtOpen is true, and the exit bar is left out when sellAtOpen is
        /// true. If no bar is visited, the result stays double.MinValue.
        /// </summary>
        private static double calcHH(TradeListItem li, DateTime date, Edge.BarSeries series, bool buyAtOpen, bool sellAtOpen)
        {
            double ret = double.MinValue;

            int start = series.IndexOf(li.EntryDate);
            int exitIdx = series.IndexOf(li.ExitDate);
            int end = series.IndexOf(date);

            for (int i = start; i <= end; i++)
            {
                if (i == start && !buyAtOpen)
                {
                    continue;
                }
                if (i == exitIdx && sellAtOpen)
                {
                    continue;
                }
                Edge.Bar bar = series[i];
                ret = Math.Max(ret, bar.High);
            }
            return ret;
        }
        /// <summary>
        /// Mirror of calcHH for the lowest low; returns double.MaxValue when no bar is visited.
        /// </summary>
        private static double calcLL(TradeListItem li, DateTime date, Edge.BarSeries series, bool buyAtOpen, bool sellAtOpen)
        {
            double ret = double.MaxValue;

            int start = series.IndexOf(li.EntryDate);
            int exitIdx = series.IndexOf(li.ExitDate);

            int end = series.IndexOf(date);

            for (int i = start; i <= end; i++)
            {
                if (i == start && !buyAtOpen)
                {
                    continue;
                }
                if (i == exitIdx && sellAtOpen)
                {
                    continue;
                }
                Edge.Bar bar = series[i];
                ret = Math.Min(ret, bar.Low);
            }

            return ret;
        }

        /// <summary>
        /// Returns the fractional change of fdC at idxTo against startVal, so 100 to 105 gives
        /// 0.05. A startVal of 0 gives an infinite or NaN result.
        /// </summary>
        private static double getClosePctChg(int idxTo, double startVal, FormulaData fdC, 
            bool enterAtClose, bool exitAtClose)
        {
            return (fdC[idxTo] - startVal) / startVal;
        }
        /// <summary>
        /// Returns the Trade Summary count, or 0 when the workbook or its Trade List sheet is
        /// missing.
        /// </summary>
        public static int getNumTrades(SpreadsheetGear.IWorkbook workbook)
        {
            if (workbook == null)
                return 0;

            var tradeSheet = workbook.Worksheets["Trade List"];
            if (tradeSheet == null)
                return 0;

            TSSummaryWrapper tss = new TSSummaryWrapper(workbook.Worksheets["Trade Summary"]);

            return Convert.ToInt32(tss.TradeCountAll.Value);
        }
        /// <summary>
        /// Widens mfemae to the highest high and lowest low between idxFrom and idxTo, each as a
        /// fraction of startVal, with the same end-bar skip rules as the caller. With startVal 100,
        /// a high of 103 and a low of 98, the fields become 0.03 and -0.02. Fields are never reset,
        /// so each call needs a fresh accumulator.
        /// </summary>
        private static void getMFEMAE(int idxFrom, int idxTo, double startVal, FormulaData fdH, FormulaData fdL, MFEMAE mfemae,
            bool enterAtClose, bool exitAtClose)
        {
            
            for (int i = idxFrom; i <= idxTo; i++)
            {
                if (i == idxFrom && enterAtClose)
                {
                    continue;
                }
                if (i == idxTo && !exitAtClose)
                {
                    continue;
                }
                double h = (fdH[i] - startVal) / startVal;
                double l = (fdL[i] - startVal) / startVal;

                mfemae.MFE = Math.Max(h, mfemae.MFE);
                mfemae.MAE = Math.Min(l, mfemae.MAE);
            }
        }
        #endregion

        #region static template methods
        /// <summary>
        /// Creates buckets at 0 and at i / pct for i = 1..pct, where pct is maxPct / granularityPct
        /// truncated to an integer. Granularity 0.05 gives pct 20 and 21 thresholds: 0, 0.05, ...,
        /// 1.0. Granularity 0.3 gives pct 3 and thresholds 0, 1/3, 2/3, 1. The top threshold is 1
        /// whatever maxPct is, and granularityPct must be positive.
        /// </summary>
        public static BucketizerGE CreateBucketizerGE(double maxPct, double granularityPct)
        {
            BucketizerGE retval = new BucketizerGE();

            retval.CreateBucket(0);
            int pct = (int)(maxPct / granularityPct);
            for (int i = 1; i <= pct; i++)
            {
                double s = i / (double)pct;
                retval.CreateBucket(s);
            }
            return retval;
        }

        /// <summary>
        /// Negative mirror of CreateBucketizerGE: thresholds 0, -1/pct, ..., -1, so granularity
        /// 0.05 gives 21 buckets from 0 down to -1.0.
        /// </summary>
        public static BucketizerLE CreateBucketizerLE(double maxPct, double granularityPct)
        {
            BucketizerLE retval = new BucketizerLE();

            retval.CreateBucket(0);
            int pct = (int)(maxPct / granularityPct);
            for (int i = 1; i <= pct; i++)
            {
                double s = (-(double)i / pct);
                retval.CreateBucket(s);
            }
            return retval;
        }

        /// <summary>
        /// Colours every data row from the start column to the last data column, leaving columns
        /// left of the start column uncoloured; does nothing when the sheet has no data range.
        /// </summary>
        public static void formatSheet(SpreadsheetGear.IWorksheet worksheet, IRange dataStartColRange)
        {
            var dataRange = worksheet.GetWorksheetDataRange();
            if (dataRange != null)
            {
                // limit to dataRange
                var dataRange2 = dataRange.Cells[0, dataStartColRange.Column, dataRange.RowCount - 1, dataRange.ColumnCount - 1];

                dataRange2.FormatRangeUsingColorScale(357, 0.00, 0.10);
                dataRange2.FormatRangeUsingColorScale(45, 0.10, 0.50);
                dataRange2.FormatRangeUsingColorScale(136, 0.50, 1.00);
            }


        }
        /// <summary>
        /// Deletes each sheet row whose cells, from the start column to the data range's last
        /// column, hold no non-zero number; text and blank cells do not count. Rows are visited
        /// bottom-up, so deleting one and shifting the rest up never moves an unvisited row into
        /// the current index.
        /// </summary>
        public static void RemoveZeroRows(IWorksheet worksheet, IRange dataRange, IRange dataStartColRange)
        {
            for (int rowNum = dataRange.RowCount - 1; rowNum >= 0; rowNum--)
            {
                var row = dataRange.Cells[rowNum, dataStartColRange.Column, rowNum, dataRange.ColumnCount - 1];
                bool zero = true;
                foreach (IRange cell in row)
                {
                    if ((cell.ValueType == SpreadsheetGear.ValueType.Number) && (Convert.ToDouble(cell.Value) != 0))
                    {
                        zero = false;
                        break;
                    }
                }
                if (zero)
                    row.EntireRow.Delete(DeleteShiftDirection.Up);
            }
        }
        /// <summary>
        /// Writes one trade-length column. The two seed header rows are copied as formulas, the row
        /// above the data gets tradeLength and the row above that the event count. Each data row
        /// then receives its bucket's share of events. Rows are walked as GE buckets, then LE
        /// buckets, in the same order PopulateHeaderValues used for column 0. A value is written
        /// only where column 0 holds exactly the bucket's threshold; this matches because both
        /// sides build thresholds with the same granularity.
        /// </summary>
        public static void outputBucketCol(IWorksheet worksheet, int col, int tradeLength, BucketizerGE bucketizerGE, BucketizerLE bucketizerLE, int countAllTrades)
        {
            var dataRange = worksheet.GetWorksheetDataRange();
            var dataStartColRange = worksheet.GetFirstRangeWithNamePrefix("ER_START_DATA_COL");
            var headerRowRange = worksheet.GetWorksheetHeaderRowRange();
            var numEventsRange = worksheet.GetFirstRangeWithNamePrefix("ER_NUM_EVENTS");

            var header = dataRange.Cells[dataRange.Row, dataStartColRange.Column];

            var headerSeedRow = headerRowRange.Cells[-1, dataStartColRange.Column, 0, dataStartColRange.Column];

            // The event count is the truncated mean of both CountVal values, so 40 and 40 give 40.
            // A count of zero makes pctChance non-finite, since the division is in floating point.
            int numEvents = (int)((bucketizerLE.CountVal + bucketizerGE.CountVal) / 2.0);

            var rangeStartRow = dataRange.Row;

            // set up the headers and the functions for the columns
            headerSeedRow.Copy(worksheet.Range[rangeStartRow - 2, col, rangeStartRow - 1, col], PasteType.Formulas, PasteOperation.None, false, false);

            worksheet.Range[dataRange.Row - 1, col].Value = tradeLength;
            worksheet.Range[dataRange.Row - 2, col].Value = numEvents;

            int rangeRow = rangeStartRow;

            bucketizerGE.Sort(Edge.SortDirection.Ascending);
            foreach (ThresholdBucket bucket in bucketizerGE.Buckets)
            {
                // For example, 12 values in a bucket out of 40 events writes 0.3.
                double pctChance = (double)bucket.values.Count / numEvents;

                // A row whose column-0 value differs still advances rangeRow, which keeps later
                // buckets aligned with their rows.
                var v = worksheet.Range[rangeRow, 0];
                if (v.Value != null && (double)v.Value == bucket.Threshold)
                {
                    header.Copy(worksheet.Range[rangeRow, col], PasteType.Formulas, PasteOperation.None, false, false);
                    worksheet.Range[rangeRow, col].Value = pctChance;
                }
                rangeRow++;
            }
            bucketizerLE.Sort(Edge.SortDirection.Ascending);
            foreach (ThresholdBucket bucket in bucketizerLE.Buckets)
            {
                double pctChance = (double)bucket.values.Count / numEvents;

                var v = worksheet.Range[rangeRow, 0];
                if (v.Value != null && (double)v.Value == bucket.Threshold)
                {
                    header.Copy(worksheet.Range[rangeRow, col], PasteType.Formulas, PasteOperation.None, false, false);
                    worksheet.Range[rangeRow, col].Value = pctChance;
                }
                rangeRow++;
            }
        }

        /// <summary>
        /// Lays out the grid before any column is written. It resizes dataRange to one row per GE
        /// and LE threshold and through the last trade-length column, fills the first row down,
        /// names the result ER_DATA, and writes every threshold into column 0 as a percentage.
        /// Granularity 0.05 gives 21 + 21 = 42 rows, with 0 appearing once in each half.
        /// </summary>
        public static void PopulateHeaderValues(IWorksheet probSheet, double granularity, List<int> tradeLengthList, IRange dataRange, IRange dataStartColRange,
            IRange headerRowRange, IRange numEventsRange)
        {
            int rangeStartRow = dataRange.Row;
            int rangeCol = 0;

            BucketizerGE bucketGE = CreateBucketizerGE(1.0, granularity);
            bucketGE.Sort(Edge.SortDirection.Ascending);
            BucketizerLE bucketLE = CreateBucketizerLE(1.0, granularity);
            bucketLE.Sort(Edge.SortDirection.Ascending);

            int numRows = bucketGE.Buckets.Count + bucketLE.Buckets.Count;
            dataRange = dataRange[0, 0, numRows - 1, dataStartColRange.Column + tradeLengthList.Count - 1];

            // fill the range second time to propagate formulas (e.g., sheet count range
            if (dataRange.RowCount > 1) // bug in fillDown when there are no rows below...
                dataRange.FillDown();

            probSheet.Names.Add("ER_DATA", "=" + dataRange.GetAddress(true, true, ReferenceStyle.A1, true));

            // fill these rows
            foreach (ThresholdBucket bucket in bucketGE.Buckets)
            {
                double th = bucket.Threshold;
                probSheet.Range[rangeStartRow, rangeCol].NumberFormat = "0.00%";
                probSheet.Range[rangeStartRow, rangeCol].Value = th;

                rangeStartRow++;
            }
            foreach (ThresholdBucket bucket in bucketLE.Buckets)
            {
                double th = bucket.Threshold;
                probSheet.Range[rangeStartRow, rangeCol].NumberFormat = "0.00%";
                probSheet.Range[rangeStartRow, rangeCol].Value = th;
                rangeStartRow++;
            }            
        }

        /// <summary>
        /// Builds one TradeListItem per row, finding columns by their TL_HDR_ names and converting
        /// date serials with the workbook's own date system. Side text is parsed
        /// case-insensitively, and Enum.Parse throws if it names no Edge.Side value. Every row is
        /// returned, including Last Bar exits.
        /// </summary>
        private static List<TradeListItem> getTradeListFromTradesSheet(IWorksheet tradesSheet)
        {
            List<TradeListItem> tradesList = new List<TradeListItem>();

            IRange rng = tradesSheet.GetDataFillRange();
            int entryDateCol = tradesSheet.GetColNumReferredToByName("TL_HDR_ENTRYDATE");
            int entryPriceCol = tradesSheet.GetColNumReferredToByName("TL_HDR_ENTRYPRICE");
            int symbolCol = tradesSheet.GetColNumReferredToByName("TL_HDR_SYMBOL");
            int exitDataCol = tradesSheet.GetColNumReferredToByName("TL_HDR_EXITDATE");
            int exitPriceCol = tradesSheet.GetColNumReferredToByName("TL_HDR_EXITPRICE");
            int sharesCol = tradesSheet.GetColNumReferredToByName("TL_HDR_SHARES");
            int sideNamedCol = tradesSheet.GetColNumReferredToByName("TL_HDR_SIDE");
            int lengthNamedCol = tradesSheet.GetColNumReferredToByName("TL_HDR_LENGTH");
            int tradesNamedCol = tradesSheet.GetColNumReferredToByName("TL_HDR_TRADES");
            int commissionsNamedCol = tradesSheet.GetColNumReferredToByName("TL_HDR_COMM");
            int plpnamedcol = tradesSheet.GetColNumReferredToByName("TL_HDR_PLP");
            int mfepnamedcol = tradesSheet.GetColNumReferredToByName("TL_HDR_MFEP");
            int maepnamedcol = tradesSheet.GetColNumReferredToByName("TL_HDR_MAEP");
            int plnamedcol = tradesSheet.GetColNumReferredToByName("TL_HDR_PL");
            int mfenamedcol = tradesSheet.GetColNumReferredToByName("TL_HDR_MFE");
            int maenamedcol = tradesSheet.GetColNumReferredToByName("TL_HDR_MAE");
            int exitreasonnamedcol = tradesSheet.GetColNumReferredToByName("TL_HDR_EXITREASON");

            foreach (IRange row in rng.Rows)
            {
                TradeListItem li = new TradeListItem();

                li.EntryDate = tradesSheet.Workbook.NumberToDateTime(Convert.ToDouble(row[0, entryDateCol].Value));
                li.EntryPrice = Convert.ToDouble(row[0, entryPriceCol].Value);
                li.Symbol = row[0, symbolCol].Text;
                li.ExitDate = tradesSheet.Workbook.NumberToDateTime(Convert.ToDouble(row[0, exitDataCol].Value)); ;
                li.ExitPrice = Convert.ToDouble(row[0, exitPriceCol].Value);
                li.NumShares = Convert.ToDouble(row[0, sharesCol].Value);
                li.Side = (Edge.Side)Enum.Parse(typeof(Edge.Side), row[0, sideNamedCol].Text, true);
                li.NumBarsInTrade = Convert.ToInt32(row[0, lengthNamedCol].Value);
                li.NumTrades = Convert.ToInt32(row[0, tradesNamedCol].Value);
                li.Commission = Convert.ToDouble(row[0, commissionsNamedCol].Value);
                li.PL = Convert.ToDouble(row[0, plnamedcol].Value);
                li.MFE = Convert.ToDouble(row[0, mfenamedcol].Value);
                li.MAE = Convert.ToDouble(row[0, maenamedcol].Value);
                li.ExitReasonText = row[0, exitreasonnamedcol].Text;
                
                tradesList.Add(li);
            }
            return tradesList;
        }
        #endregion
    }
}

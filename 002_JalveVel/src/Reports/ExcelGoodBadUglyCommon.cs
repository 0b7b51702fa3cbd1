/*
 * Shared helpers for histogram-style reports: they split a column of values into fixed-width
 * buckets, build positive and negative threshold bucketizers, write each bucket's share of trades
 * into a worksheet column, and lay out the threshold labels. BucketizeRange reads one column,
 * derives an overflow limit from the values' population standard deviation and counts them into
 * the buckets that CreateBucketizerRange builds. outputBucketCol and PopulateHeaderValues both
 * walk the positive thresholds and then the negative ones in ascending order. That shared order
 * lines up the label rows with the value rows. The instance part only raises a progress event.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;
using JalveVel.Business;
using JalveVel.Edge;
using SpreadsheetGear.Advanced.Cells;
using JalveVel.Core;

namespace JalveVel.Reports
{
    internal class ExcelGoodBadUglyCommon
    {
        internal event EventHandler<TaskProgressingEventArgs> progressing;
        /// <summary>
        /// Nothing is raised when no handler is attached to progressing.
        /// </summary>
        protected void RaiseProgressing(int percentComplete, string currentText, double duration)
        {
            if (progressing != null)
            {
                progressing(this, new TaskProgressingEventArgs(percentComplete, currentText, duration));
            }
        }

        /// <summary>
        /// Only the range's first column is read, from its first row to its last.
        /// </summary>
        public static BucketizerRange BucketizeRange(IRange range)
        {
            SpreadsheetGear.Advanced.Cells.IValues values = (SpreadsheetGear.Advanced.Cells.IValues)range.Worksheet;

            int row = range.Row;
            int col = range.Column;
            int endRow = range.Row + range.RowCount - 1;

            List<double> valueList = new List<double>();
            while (row <= endRow)
            {
                double val = values[row, col].Number;
                valueList.Add(val);
                row++;
            }

            // The limit is three standard deviations, cut down to two decimals. For example, a
            // deviation of 0.0234 gives 300*0.0234 = 7.02, floored to 7, then divided by 100 to
            // get 0.07.
            double standardDeviation = valueList.StandardDeviationEntirePopulation();
            double overflowThreshold = 300 * standardDeviation;
            overflowThreshold = Math.Floor(overflowThreshold);
            overflowThreshold = overflowThreshold / 100;

            // Buckets are one hundredth wide.
            BucketizerRange bucketCollection = CreateBucketizerRange(0.01, overflowThreshold);
            foreach (double val in valueList)
            {
                bucketCollection.AddToBucket(val);
            }

            return bucketCollection;
        }

        public static BucketizerRange CreateBucketizerRange(double granularity, double overflowThreshold)
        {
            BucketizerRange bucketCollection = new BucketizerRange();

            // The range bucket
            bucketCollection.CreateBucket(double.MinValue, -overflowThreshold, (lower, upper, val) => { return val < upper; })
                .Title = $"<= {-overflowThreshold}";

            // From the overflow threshold going to zero, buckets are [), exclusive high bound.
            // The steps are counted, not summed, so the last one still covers [-granularity, 0).
            int steps = (int)Math.Round(overflowThreshold / granularity);
            // Steps are counted from the limit toward zero. With a limit of 0.03 and a granularity
            // of 0.01 there are 3 steps, giving [-0.03,-0.02), [-0.02,-0.01) and [-0.01,0). A
            // limit of 0 gives no steps, leaving only the outer buckets and the zero bucket.
            for (int i = steps; i > 0; i--)
            {
                // For i = 3 the bounds are -3*0.01 = -0.03 and (1-3)*0.01 = -0.02.
                bucketCollection.CreateBucket(-i * granularity, (1 - i) * granularity, (lower, upper, val) => { return val < upper && val >= lower; });
            }

            // A bucket for exactly 0
            bucketCollection.CreateBucket(0, 0, (lower, upper, val) => { return val == lower; });

            // From zero up to the overflow threshold, buckets are (], inclusive high bound, exclusive low bound
            for (int i = 0; i < steps; i++)
            {
                // With the same limit, the positive buckets are (0,0.01], (0.01,0.02] and
                // (0.02,0.03]. Anything above 0.03 falls into the overflow bucket.
                bucketCollection.CreateBucket(i * granularity, (i + 1) * granularity, (lower, upper, val) => { return val > lower && val <= upper; });
            }

            // The overflow bucket
            bucketCollection.CreateBucket(overflowThreshold, double.MaxValue, (lower, upper, val) =>
            {
                return val > lower;
            });

            return bucketCollection;
        }

        public static BucketizerGE CreateBucketizerGE(double maxPct, double granularityPct)
        {
            BucketizerGE bucketCollection = new BucketizerGE();

            // First bucket
            bucketCollection.CreateBucket(0);

            // The rest of the buckets
            int totalBuckets = (int)(maxPct / granularityPct);
            int idx = 1;
            while (idx <= totalBuckets)
            {
                // Heads are fractions of 1, not of maxPct. For example, maxPct 1.0 and granularity
                // 0.05 give 20 heads, 0.05 through 1.0, after the 0 head.
                double head = ((double)idx / totalBuckets);
                bucketCollection.CreateBucket(head);
                idx++;
            }

            return bucketCollection;
        }

        public static BucketizerLE CreateBucketizerLE(double maxPct, double granularityPct)
        {
            BucketizerLE bucketCollection = new BucketizerLE();

            // First bucket
            bucketCollection.CreateBucket(0);

            // The rest of the buckets
            int totalBuckets = (int)(maxPct / granularityPct);
            int idx = 1;
            while (idx <= totalBuckets)
            {
                // This mirrors the positive heads, giving -0.05 through -1.0 for the same
                // settings.
                double head = -(double)idx / totalBuckets;
                bucketCollection.CreateBucket(head);
                idx++;
            }
            return bucketCollection;
        }

        public static void outputBucketCol(IWorksheet worksheet, int col, int tradeLength, BucketizerGE bucketizerGE, BucketizerLE bucketizerLE, int countAllTrades)
        {
            // Get the range
            IRange dataRange = ExcelReportsHelper.GetWorksheetDataRange(worksheet);
            IRange numColsRange1 = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_START_DATA_COL");
            IRange headerRowRange = ExcelReportsHelper.GetWorksheetHeaderRowRange(worksheet);
            IRange numBarsRange = ExcelReportsHelper.GetFirstRangeWithNamePrefix(worksheet, "ER_NUM_EVENTS");

            IRange dataRange1 = dataRange[dataRange.Row, numColsRange1.Column];
            IRange headerRange = headerRowRange[-1, numColsRange1.Column, 0, numColsRange1.Column];

            // The bar count shown in the header is the average of the two bucketizers' counts,
            // truncated to a whole number.
            int numBars = (int)(((double)bucketizerLE.CountVal + bucketizerGE.CountVal) / 2);

            int outputRow = dataRange.Row;

            // The two-row header template is copied above the target column, and the bar count and
            // trade length then overwrite those two cells.
            headerRange.Copy(worksheet.Range[outputRow - 2, col, outputRow - 1, col], PasteType.All, PasteOperation.None, false, false);
            worksheet.Range[dataRange.Row - 1, col].Value = tradeLength;
            worksheet.Range[dataRange.Row - 2, col].Value = numBars;

            bucketizerGE.Sort(SortDirection.Ascending);
            foreach (ThresholdBucket tb in bucketizerGE.Buckets)
            {
                double numBarsTb = (double)(tb.values.Count) / numBars;
                numBarsTb = (double)(tb.values.Count) / countAllTrades;

                // Check to see if this is the data column row we want to work on
                // this preserves the original weird logic for "closed" columns missing trade lengths, and they will be left blank
                // Otherwise all bucket rows would get 0.0 without this check
                IRange dataTestCell = worksheet.Range[outputRow, 0];
                // A bucket writes its share of all trades only on a row whose column-0 label
                // equals its threshold. Rows are walked in the same positive-then-negative order
                // that PopulateHeaderValues uses to write the labels.
                if (dataTestCell.Value != null && (double)dataTestCell.Value == tb.Threshold)
                {
                    dataRange1.Copy(worksheet.Range[outputRow, col], PasteType.All, PasteOperation.None, false, false);
                    worksheet.Range[outputRow, col].Value = numBarsTb;
                }

                outputRow++;
            }

            bucketizerLE.Sort(SortDirection.Ascending);
            foreach (ThresholdBucket tb in bucketizerLE.Buckets)
            {
                double numBarsTb = (double)(tb.values.Count) / numBars;
                numBarsTb = (double)(tb.values.Count) / countAllTrades;

                // Check to see if this is the data column row we want to work on
                // this preserves the original weird logic for "closed" columns missing trade lengths, and they will be left blank
                // Otherwise all bucket rows would get 0.0 without this check
                IRange dataTestCell = worksheet.Range[outputRow, 0];
                if (dataTestCell.Value != null && (double)dataTestCell.Value == tb.Threshold)
                {
                    dataRange1.Copy(worksheet.Range[outputRow, col], PasteType.All, PasteOperation.None, false, false);
                    worksheet.Range[outputRow, col].Value = numBarsTb;
                }

                outputRow++;
            }
        }

        /// <summary>
        /// Writes the threshold labels into column 0 as percentages, first the positive buckets and
        /// then the negative ones. It resizes the data range to one row per bucket, with columns
        /// through the start column plus one per trade length.
        /// </summary>
        public static void PopulateHeaderValues(IWorksheet probSheet, double granularity, List<int> tradeLengthList, IRange dataRange, IRange dataStartColRange, IRange headerRowRange, IRange numEventsRange)
        {
            int row = dataRange.Row;
            int col = 0;

            BucketizerGE bucketizerPos = ExcelPOTBOTCommon.CreateBucketizerGE(1.0, granularity);
            bucketizerPos.Sort(SortDirection.Ascending);
            BucketizerLE bucketizerNeg = ExcelPOTBOTCommon.CreateBucketizerLE(1.0, granularity);
            bucketizerNeg.Sort(SortDirection.Ascending);

            int allRows = bucketizerPos.Buckets.Count + bucketizerNeg.Buckets.Count;
            dataRange = dataRange[0, 0, allRows - 1, dataStartColRange.Column + tradeLengthList.Count - 1];

            // FillDown copies the first row's content down; with a single row there is nothing to
            // fill.
            if (dataRange.RowCount > 1)
            {
                dataRange.FillDown();
            }
            // ER_DATA is defined with an absolute R1C1 address of the resized range.
            probSheet.Names.Add("ER_DATA", "=" + dataRange.GetAddress(true, true, ReferenceStyle.R1C1, true, null));

            foreach (ThresholdBucket tb in bucketizerPos.Buckets)
            {
                double head = tb.Threshold;

                probSheet.Range[row, col].NumberFormat = "0.00%";
                probSheet.Range[row, col].Value = head;

                row++;
            }

            foreach (ThresholdBucket tb in bucketizerNeg.Buckets)
            {
                double head = tb.Threshold;

                probSheet.Range[row, col].NumberFormat = "0.00%";
                probSheet.Range[row, col].Value = head;

                row++;
            }
        }
    }
}

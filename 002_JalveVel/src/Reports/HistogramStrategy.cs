/*
 * Builds a histogram of the per-trade percent results that NextBarStrategy leaves in its Closes
 * list, along with summary statistics and one fitted curve value per bin. Execute resets every
 * output and finds the range of non-NaN values. It rounds that range outward to multiples of the
 * settings' segment width and counts values into fixed-width bins, writing each bin centre and
 * count to the list properties and to the HistogramResults table. It then adds one
 * DataDistributionResults row per close and fills the NormalDistributionY column from
 * ControlsHelper.CalculateStats, which must return at least one value per bin. RoundInterval is a
 * separate helper that snaps an interval to 2, 5 or 10 times a power of ten.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using JalveVel.Edge;
using JalveVel.Controls;
using JalveVel.Edge.Scripting;

namespace JalveVel.Reports
{
    internal class HistogramStrategy: Strategy
    {
        #region "PrivateMembers"
        /// <summary>
        /// Count of values in each bin, index-aligned with histogramX and with the rows of
        /// HistogramResults.
        /// </summary>
        private List<int> histogramY;
        /// <summary>
        /// Centre of each bin, which is its start plus half the segment width.
        /// </summary>
        private List<double> histogramX;

        /// <summary>
        /// One curve value per bin, filled by CalculateStats and copied into the
        /// NormalDistributionY column.
        /// </summary>
        private List<double> normalDistributionY;

        double mean;
        double median;
        double trimmean;
        double stddev;

        /// <summary>
        /// Histogram bounds after rounding outward to multiples of the segment width, so they can
        /// lie beyond the raw data extremes; both stay 0 when there is no valid value.
        /// </summary>
        double min;
        double max;

        #endregion

        #region "Public members"

        /// <summary>
        /// Column names shared by both result tables; PercentDiff holds the x value in each.
        /// </summary>
        internal const string STR_PercentDiff = "PercentDiff";
        internal const string STR_Frequency = "Frequency";

        /// <summary>
        /// Every DataDistributionResults row stores 1 here, so each row marks a single value.
        /// </summary>
        internal const string STR_DistY = "YVal";
        internal const string STR_NormalDistributionY = "NormalDistributionY";
        internal DataTable HistogramResults { get; set; }
        internal DataTable DataDistributionResults { get; set; }

        internal List<int> HistogramY
        {
            get { return histogramY; }
        }

        internal List<double> HistogramX
        {
            get { return histogramX; }
        }

        internal List<double> NormalDistributionY
        {
            get { return normalDistributionY; }
        }
        internal double Mean
        {
            get { return mean; }
        }

        internal double Median
        {
            get { return median; }
        }

        internal double TrimMean
        {
            get { return trimmean; }
        }
        internal double StandardDeviation
        {
            get { return stddev; }
        }

        internal double Min
        {
            get { return min; }
        }

        internal double Max
        {
            get { return max; }
        }
        #endregion

        #region "Constructor"

        internal HistogramStrategy(NextBarStrategy requiredStrategy)
            : base(requiredStrategy)
        {
            // Settings are assigned before the outputs, so the strategy carries histogram settings
            // from construction; the outputs stay empty until Execute runs.
            this.Settings = new HistogramSettings();
            InitializeOutputs();
        }
        #endregion

        #region "Internal Properties"
        internal NextBarStrategy NextBarStrategy
        {
            // Both typed accessors use "as", so they return null if the base holds another type.
            get { return this.RequiredStrategy as NextBarStrategy; }
        }

        internal HistogramSettings HistogramSettings
        {
            get { return this.Settings as HistogramSettings; }
        }
        #endregion

        #region "Private methods"
        /// <summary>
        /// Creates fresh lists, zeroed statistics and new empty tables, so a repeated Execute never
        /// appends to earlier results; the tables are replaced, not cleared, so references kept
        /// from an earlier run still see the old rows.
        /// </summary>
        private void InitializeOutputs()
        {
            this.histogramY = new List<int>();
            this.histogramX = new List<double>();
            this.normalDistributionY = new List<double>();
            this.mean = 0;
            this.median = 0;
            this.trimmean = 0;
            this.stddev = 0;
            this.min = 0;
            this.max = 0;

            this.HistogramResults = new DataTable("Histogram");
            this.HistogramResults.Columns.Add(STR_PercentDiff, typeof(double));
            this.HistogramResults.Columns.Add(STR_Frequency, typeof(double));
            this.HistogramResults.Columns.Add(STR_NormalDistributionY, typeof(double));

            this.DataDistributionResults = new DataTable("DataDistribution");
            this.DataDistributionResults.Columns.Add(STR_PercentDiff, typeof(double));
            this.DataDistributionResults.Columns.Add(STR_DistY, typeof(int));
        }
        #endregion

        #region "Methods"
        protected override void Execute()
        {
            base.Execute();

            // Resetting first means the early returns below leave empty outputs, not stale ones.
            InitializeOutputs();

            List<DateTime> dates = this.NextBarStrategy.Dates;
            List<double> values = this.NextBarStrategy.Closes;

            // Dates is only checked for emptiness; the bins are built from Closes.
            if (dates.Count <= 0)
            { return; }

            double currentMin = System.Double.MaxValue;
            double currentMax = System.Double.MinValue;

            int validValues = 0;

            // NaN values are left out of the range and the valid count, and because NaN fails
            // every comparison they never land in a bin either.
            foreach (double value in values)
            {
                if (!Double.IsNaN(value))
                {
                    if (value > currentMax)
                    {
                        currentMax = value;
                    }
                    if (value < currentMin)
                    {
                        currentMin = value;
                    }

                    validValues += 1;
                }
            }

            // When every value is NaN, the outputs stay empty and zeroed.
            if (validValues <= 0)
            { return; }

            // Example with width 0.5 and values from -1.3 to 2.2: min = floor(-2.6)*0.5 = -1.5 and
            // max = ceil(4.4)*0.5 = 2.5, giving ceil(4.0/0.5) = 8 bins starting at -1.5, -1.0, ...
            // 2.0.
            this.min = Math.Floor(currentMin / this.HistogramSettings.SegmentIntervalWidth) * this.HistogramSettings.SegmentIntervalWidth;
            this.max = Math.Ceiling(currentMax / this.HistogramSettings.SegmentIntervalWidth) * this.HistogramSettings.SegmentIntervalWidth;

            // Used only as the initial capacity of the two lists.
            int intSeries = (int)(Math.Ceiling( (Max - Min) / this.HistogramSettings.SegmentIntervalWidth));

            this.histogramX = new List<double>(intSeries);
            this.histogramY = new List<int>(intSeries);

            // Bin count for progress, at least 1; skip spaces the reports about every twentieth
            // bin, e.g. 200 bins give skip 10 and reports at passes 0, 10, 20 and so on.
            int total = (int)Math.Max(((max - min) / this.HistogramSettings.SegmentIntervalWidth), 1);
            int skip = Math.Max(total/20, 1);

            int pass = 0;

            // When min equals max, e.g. every value 2.0 with width 0.5, the loop does not run and
            // the histogram has no bins.
            for (double start = this.Min; start < this.Max; start += this.HistogramSettings.SegmentIntervalWidth)
            {
                double end = start + this.HistogramSettings.SegmentIntervalWidth;

                int count = 0;
                foreach (double value in values)
                {
                    // Zero values still widen min and max above but never add to a count.
                    if (value != 0)
                    { //Don't count 0  
                        if (end >= this.Max)
                        {//This is the very last bucket: Since min/max are rounded, make sure they are included
                            if (value >= start && value <= end)
                            {
                                count += 1;
                            }
                        }
                        else if (value >= start && value < end)
                        {
                            count += 1;
                        }
                    }
                }

                // The x value is the bin centre, so in the example above the first bin, -1.5 to
                // -1.0, is plotted at -1.25.
                this.histogramX.Add(start + this.HistogramSettings.SegmentIntervalWidth / 2);
                this.histogramY.Add(count);

                DataRow histogramRow = this.HistogramResults.NewRow();
                histogramRow[HistogramStrategy.STR_PercentDiff] = start + this.HistogramSettings.SegmentIntervalWidth / 2;
                histogramRow[HistogramStrategy.STR_Frequency] = count;
                this.HistogramResults.Rows.Add(histogramRow);

                if ((pass % skip == 0) && total != 0)
                {
                    // Integer percent from the zero-based pass, so the first report is 0%; pass 10
                    // of 200 gives 5%.
                    int percentComplete = 100 * pass/total;
                    this.ReportProgress(percentComplete, $"Histogram {percentComplete}%");
                }

                pass++;
            }

            // Every close, including zeros and NaN, becomes a row here, unlike the bin counts,
            // which skip both.
            List<double> closeList = this.NextBarStrategy.Closes;

            for (int i = 0; i < closeList.Count; i++)
            {
                DataRow distributionRow = this.DataDistributionResults.NewRow();
                distributionRow[HistogramStrategy.STR_PercentDiff] = closeList[i];
                distributionRow[HistogramStrategy.STR_DistY] = 1;
                this.DataDistributionResults.Rows.Add(distributionRow);
            }
            // The out parameters write straight into the fields, so the list and statistic
            // properties show the new values as soon as this returns.
            ControlsHelper.CalculateStats(values, this.HistogramX, out this.normalDistributionY, out this.mean, out this.median, out this.trimmean, out this.stddev);

            // Rows were added one per bin in HistogramX order, so index i matches;
            // NormalDistributionY needs at least HistogramX.Count entries.
            for (int i = 0; i < this.HistogramX.Count; i++)
            {
                this.HistogramResults.Rows[i][STR_NormalDistributionY] = this.NormalDistributionY[i];
            }
        }

        /// <summary>
        /// Maps a nonzero interval to 2, 5 or 10 times a power of ten: it finds the scale, divides
        /// it out and picks by the thresholds 3 and 7. For 37 the first loop stops at scale 1, and
        /// 37/10 = 3.7 is below 7, so the result is 5*10 = 50. For 0.042 the second loop reaches
        /// scale -2, and 0.042/0.01 = 4.2 gives 0.05.
        /// </summary>
        internal double RoundInterval(double interval)
        {
            if (interval == 0)
            {
                throw new ArgumentOutOfRangeException("interval", "Interval can not be zero.");
            }

            // Starting at -1 means an interval of exactly 1 runs neither loop, giving 1/0.1 = 10
            // and returning 10*0.1 = 1.
            double vWholeScale = -1;
            double vRemainder = interval;
            while (vRemainder > 1)
            {
                vWholeScale++;
                vRemainder = vRemainder / 10;

                // The bound ends the loop for values that never shrink, such as positive infinity.
                if (vWholeScale > 1000)
                {
                    throw new InvalidOperationException("Auto interval error due to invalid point values or axis minimum/maximum.");
                }
            }

            // For values below 1 the scale restarts at 0 and counts down while multiplying by 10;
            // a negative interval never reaches 1 here, so it ends in the
            // InvalidOperationException below.
            vRemainder = interval;
            if (vRemainder < 1)
            {
                vWholeScale = 0;
            }

            while (vRemainder < 1)
            {
                vWholeScale--;
                vRemainder = vRemainder * 10;

                if (vWholeScale < -1000)
                {
                    throw new InvalidOperationException("Auto interval error due to invalid point values or axis minimum/maximum.");
                }
            }

            double vFractionalScale = interval / Math.Pow(10, vWholeScale);
            if (vFractionalScale < 3)
                vFractionalScale = 2;
            else
                if (vFractionalScale < 7)
                vFractionalScale = 5;
            else
                vFractionalScale = 10;


            return vFractionalScale * Math.Pow(10, vWholeScale);
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel.Core
{
    /// <summary>
    /// Ranks each date's events by Bollinger %B (Period bars, Width standard deviations; 0 at the
    /// lower band, 1 at the upper) and counts them in %B buckets: below 0, the ten tenths from 0 to
    /// 1, above 1. The counts of every date so far are written to PctBBuckets.csv in the user's
    /// reports folder (a date a row, oldest first), which the %B Buckets report reads.
    /// </summary>
    [DisplayName("%B Ranking")]
    public class PctBRanking : EventSelector
    {
        public const string ValueName = "PctB";
        public const int BucketCount = 12;

        private readonly SortedDictionary<DateTime, int[]> bucketsByDate = new SortedDictionary<DateTime, int[]>();

        [Category("Bollinger Bands")]
        public int Period { get; set; } = 20;

        [Category("Bollinger Bands")]
        public double Width { get; set; } = 2.0;

        /// <summary>
        /// Where the counts are written.
        /// </summary>
        public static string CsvFilename => Path.Combine(PathResolver.UserReportsDir, "PctBBuckets.csv");

        public override void SelectEvents(EventDate eventDate, DataManagerBase dataManager)
        {
            int[] buckets = new int[BucketCount];
            foreach (EdgeEvent ee in eventDate)
            {
                double pctB = PctB(dataManager?.GetData(ee.Symbol), eventDate.Date, Period, Width);
                ee[ValueName] = pctB;
                if (!double.IsNaN(pctB))
                    buckets[BucketOf(pctB)]++;
            }
            eventDate.SortStableByEventValue(ValueName, SortDirection.Descending);
            bucketsByDate[eventDate.Date] = buckets;
            writeCsv();
        }

        /// <summary>
        /// The bucket of a %B: 0 below 0, 1 to 10 for the tenths from 0 to 1 (1 itself in the
        /// last tenth), 11 above 1.
        /// </summary>
        public static int BucketOf(double pctB)
        {
            if (pctB < 0)
                return 0;
            if (pctB > 1)
                return BucketCount - 1;
            return 1 + Math.Min(9, (int)(pctB * 10));
        }

        /// <summary>
        /// The %B of the bar on the date; NaN when the symbol has no bar that day, too few bars
        /// before it, or the bands have no width.
        /// </summary>
        public static double PctB(IDataProvider data, DateTime date, int period, double width)
        {
            double[] dates = data?["DATE"];
            double[] close = data?["CLOSE"];
            if (dates == null || close == null || period < 1)
                return double.NaN;
            int bar = Array.FindLastIndex(dates, d => DateTime.FromOADate(d).Date == date.Date);
            if (bar < period - 1 || bar >= close.Length)
                return double.NaN;

            double mean = 0;
            for (int i = bar - period + 1; i <= bar; i++)
                mean += close[i];
            mean /= period;
            double variance = 0;
            for (int i = bar - period + 1; i <= bar; i++)
                variance += (close[i] - mean) * (close[i] - mean);
            double band = width * Math.Sqrt(variance / period);
            return band == 0 ? double.NaN : (close[bar] - (mean - band)) / (2 * band);
        }

        private void writeCsv()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CsvFilename));
                List<string> lines = new List<string> { "Date,<0,0-10,10-20,20-30,30-40,40-50,50-60,60-70,70-80,80-90,90-100,>100" };
                lines.AddRange(bucketsByDate.Select(p => p.Key.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "," + string.Join(",", p.Value)));
                File.WriteAllLines(CsvFilename, lines);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Could not write the %B buckets {File}", CsvFilename);
            }
        }
    }
}

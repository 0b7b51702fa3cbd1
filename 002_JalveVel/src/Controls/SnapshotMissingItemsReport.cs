using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Core;

namespace JalveVel.Controls
{
    /// <summary>
    /// What a snapshot lacks for a run: symbols it holds no bars for, and dates of the run outside
    /// the dates it covers.
    /// </summary>
    internal class SnapshotMissingItemsReport
    {
        public DateTime SnapshotEarliestDate { get; set; }
        public DateTime SnapshotLatestDate { get; set; }
        public DateTime SnapshotFilterFrom { get; set; }
        public DateTime SnapshotFilterTo { get; set; }
        public List<string> MissingSymbols { get; set; } = new List<string>();

        public bool IsMissingSymbols => MissingSymbols != null && MissingSymbols.Count > 0;

        /// <summary>
        /// True when the run's dates reach before or after the snapshot's.
        /// </summary>
        public bool IsMissingDates => SnapshotFilterFrom < SnapshotEarliestDate || SnapshotFilterTo > SnapshotLatestDate;

        /// <summary>
        /// The report of a run over these symbols and dates on the snapshot.
        /// </summary>
        public static SnapshotMissingItemsReport Create(SnapshotInfoProxy snapshot, IEnumerable<string> symbols, DateTime from, DateTime to)
        {
            return new SnapshotMissingItemsReport
            {
                SnapshotEarliestDate = snapshot.EarliestDate,
                SnapshotLatestDate = snapshot.LatestDate,
                SnapshotFilterFrom = from,
                SnapshotFilterTo = to,
                MissingSymbols = symbols.Where(s => snapshot.GetBarSeries(s) == null).ToList()
            };
        }
    }
}

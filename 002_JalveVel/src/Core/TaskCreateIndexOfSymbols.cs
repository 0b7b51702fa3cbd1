using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Reports;

namespace JalveVel.Core
{
    /// <summary>
    /// Builds an equal-weight index of a group of symbols from a snapshot: the index starts at 100
    /// on the first date of the period and moves each day by the average one-bar change of the
    /// symbols that have a bar on that day and the day before.
    /// </summary>
    public class TaskCreateIndexOfSymbols : TaskBase
    {
        public const double StartValue = 100.0;

        public HashSet<string> Symbols { get; set; }
        public SnapshotInfoProxy Snapshot { get; set; }
        public DateTime IndexStartDate { get; set; } = DateTime.MinValue;
        public DateTime IndexEndDate { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// The index made by TaskStart (its closes in Close and in Open, High and Low); null when
        /// no symbol has bars in the period.
        /// </summary>
        public BarSeries IndexSeries { get; private set; }

        protected override string DisplayName => "Create Index of Symbols";

        protected override bool DoTask()
        {
            IndexSeries = null;
            // The summed one-bar changes and the number of symbols that gave one, by date.
            var changes = new SortedDictionary<DateTime, IndexValue>();
            foreach (string symbol in Symbols ?? new HashSet<string>())
            {
                BarSeries bars = Snapshot.GetBarSeries(symbol);
                if (bars == null)
                    continue;
                for (int i = 0; i < bars.Count; i++)
                {
                    DateTime date = bars.Date[i];
                    if (date < IndexStartDate || date > IndexEndDate)
                        continue;
                    if (!changes.TryGetValue(date, out IndexValue value))
                    {
                        value = new IndexValue { date = date };
                        changes.Add(date, value);
                    }
                    if (i == 0 || bars.Date[i - 1] < IndexStartDate || bars.Close[i - 1] == 0)
                        continue;
                    value.val += bars.Close[i] / bars.Close[i - 1] - 1.0;
                    value.numStocks++;
                }
            }
            if (changes.Count == 0)
                return false;

            var index = new BarSeries(null, null);
            double level = StartValue;
            bool first = true;
            foreach (IndexValue value in changes.Values)
            {
                if (!first && value.numStocks > 0)
                    level *= 1.0 + value.val / value.numStocks;
                first = false;
                index.Add(value.date, level, level, level, level, 0);
            }
            IndexSeries = index;
            return false;
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;

namespace JalveVel.Edge
{
    /// <summary>
    /// The trading days (weekdays) of a date range, oldest first. With a bar count the range
    /// starts that many trading days before the first date, so scripts have history to warm up
    /// on before the first date that counts.
    /// </summary>
    public class SimulationDateCollection : IEnumerable<DateTime>
    {
        private readonly List<DateTime> dates = new List<DateTime>();

        public SimulationDateCollection(DateTime from, DateTime to) : this(from, to, 0)
        {
        }

        public SimulationDateCollection(DateTime from, DateTime to, int preloadBars)
        {
            DateTime start = (from <= to ? from : to).Date;
            DateTime end = (from <= to ? to : from).Date;

            int added = 0;
            while (added < preloadBars)
            {
                start = start.AddDays(-1);
                if (isTradingDay(start))
                    added++;
            }

            for (DateTime d = start; d <= end; d = d.AddDays(1))
            {
                if (isTradingDay(d))
                    dates.Add(d);
            }
        }

        private static bool isTradingDay(DateTime date)
        {
            return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday;
        }

        public int Count => dates.Count;

        public DateTime this[int index] => dates[index];

        /// <summary>
        /// The first trading day; DateTime.MinValue when the range has none.
        /// </summary>
        public DateTime First => dates.Count == 0 ? DateTime.MinValue : dates[0];

        /// <summary>
        /// The end of the last trading day (its last tick), so that a bar stamped later that day
        /// is still inside; DateTime.MaxValue when the range has none.
        /// </summary>
        public DateTime Last => dates.Count == 0 ? DateTime.MaxValue : dates[dates.Count - 1].AddDays(1).AddTicks(-1);

        /// <summary>
        /// True when the date falls on a day of the range.
        /// </summary>
        public bool Contains(DateTime date)
        {
            return dates.Count > 0 && date >= dates[0] && date <= Last;
        }

        public IEnumerator<DateTime> GetEnumerator()
        {
            return dates.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

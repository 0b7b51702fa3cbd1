using System;
using System.Collections.Generic;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Edge.Scripting.DataProvider
{
    /// <summary>
    /// The period of one chart bar: a unit and how many of them, such as one day, one week or
    /// five minutes. Written and parsed as text such as "DAY1", "WEEK1" or "MINUTE5", the form the
    /// chart layouts store.
    /// </summary>
    public class DataCycle
    {
        static readonly Dictionary<DataCycleBase, string> names = new Dictionary<DataCycleBase, string>
        {
            { DataCycleBase.Tick, "TICK" },
            { DataCycleBase.Second, "SECOND" },
            { DataCycleBase.Minute, "MINUTE" },
            { DataCycleBase.Hour, "HOUR" },
            { DataCycleBase.Daily, "DAY" },
            { DataCycleBase.Weekly, "WEEK" },
            { DataCycleBase.Monthly, "MONTH" },
            { DataCycleBase.Quarterly, "QUARTER" },
            { DataCycleBase.Yearly, "YEAR" },
        };

        public DataCycleBase CycleBase { get; }
        public int Repeat { get; }

        public DataCycle(DataCycleBase cycleBase, int repeat)
        {
            CycleBase = cycleBase;
            Repeat = repeat < 1 ? 1 : repeat;
        }

        public static DataCycle Tick => new DataCycle(DataCycleBase.Tick, 1);
        public static DataCycle Day => new DataCycle(DataCycleBase.Daily, 1);
        public static DataCycle Week => new DataCycle(DataCycleBase.Weekly, 1);
        public static DataCycle Month => new DataCycle(DataCycleBase.Monthly, 1);

        public bool IsIntraday => CycleBase < DataCycleBase.Daily;

        public override string ToString()
        {
            return CycleBase == DataCycleBase.Tick ? names[CycleBase] : names[CycleBase] + Repeat;
        }

        public override bool Equals(object obj)
        {
            return obj is DataCycle other && other.CycleBase == CycleBase && other.Repeat == Repeat;
        }

        public override int GetHashCode()
        {
            return ((int)CycleBase * 397) ^ Repeat;
        }

        /// <summary>
        /// Reads "DAY1", "WEEK", "W", "D", "M", "MINUTE5", "MIN5", "HOUR1", "TICK" and the like,
        /// case-insensitively. A missing count means 1.
        /// </summary>
        public static DataCycle Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                throw new FormatException("Empty data cycle");

            string s = text.Trim().ToUpperInvariant();
            int split = s.Length;
            while (split > 0 && char.IsDigit(s[split - 1]))
                split--;
            string unit = s.Substring(0, split).Trim();
            int repeat = split < s.Length ? int.Parse(s.Substring(split)) : 1;

            DataCycleBase cycleBase;
            switch (unit)
            {
                case "TICK": case "T": cycleBase = DataCycleBase.Tick; break;
                case "SECOND": case "SEC": case "S": cycleBase = DataCycleBase.Second; break;
                case "MINUTE": case "MIN": case "MI": cycleBase = DataCycleBase.Minute; break;
                case "HOUR": case "H": cycleBase = DataCycleBase.Hour; break;
                case "DAY": case "DAILY": case "D": cycleBase = DataCycleBase.Daily; break;
                case "WEEK": case "WEEKLY": case "W": cycleBase = DataCycleBase.Weekly; break;
                case "MONTH": case "MONTHLY": case "M": cycleBase = DataCycleBase.Monthly; break;
                case "QUARTER": case "QUARTERLY": case "Q": cycleBase = DataCycleBase.Quarterly; break;
                case "YEAR": case "YEARLY": case "Y": cycleBase = DataCycleBase.Yearly; break;
                default: throw new FormatException("Unknown data cycle: " + text);
            }
            return new DataCycle(cycleBase, repeat);
        }

        /// <summary>
        /// The bars of <paramref name="source"/> gathered into bars of this cycle: the first open,
        /// the highest high, the lowest low, the last close and the summed volume of each period,
        /// dated at the period's last bar. A cycle finer than the source's bars gives them back
        /// one for one; ticks are never gathered.
        /// </summary>
        public BarSeries Convert(BarSeries source)
        {
            if (source == null || CycleBase == DataCycleBase.Tick)
                return source;

            BarSeries result = new BarSeries(source.Symbol, source.Name);
            long currentKey = long.MinValue;
            for (int i = 0; i < source.Count; i++)
            {
                long key = periodKey(source.Date[i]) / Repeat;
                int last = result.Count - 1;
                if (last >= 0 && key == currentKey)
                {
                    result.Date[last] = source.Date[i];
                    result.High[last] = Math.Max(result.High[last], source.High[i]);
                    result.Low[last] = Math.Min(result.Low[last], source.Low[i]);
                    result.Close[last] = source.Close[i];
                    result.Volume[last] += source.Volume[i];
                    result.OpenInterest[last] = source.OpenInterest[i];
                }
                else
                {
                    currentKey = key;
                    result.Add(source.Date[i], source.Open[i], source.High[i], source.Low[i], source.Close[i], source.Volume[i], source.OpenInterest[i]);
                }
            }
            return result;
        }

        // A running number of the period a time falls in: days since year 1 for daily bars, weeks
        // (Monday to Sunday) for weekly bars, months for monthly bars and so on.
        long periodKey(DateTime t)
        {
            switch (CycleBase)
            {
                case DataCycleBase.Second: return t.Ticks / TimeSpan.TicksPerSecond;
                case DataCycleBase.Minute: return t.Ticks / TimeSpan.TicksPerMinute;
                case DataCycleBase.Hour: return t.Ticks / TimeSpan.TicksPerHour;
                case DataCycleBase.Daily: return t.Ticks / TimeSpan.TicksPerDay;
                case DataCycleBase.Weekly: return (t.Date.Ticks / TimeSpan.TicksPerDay) / 7; // day 0 (1 Jan 0001) is a Monday
                case DataCycleBase.Monthly: return t.Year * 12L + t.Month - 1;
                case DataCycleBase.Quarterly: return t.Year * 4L + (t.Month - 1) / 3;
                case DataCycleBase.Yearly: return t.Year;
                default: return t.Ticks;
            }
        }
    }
}

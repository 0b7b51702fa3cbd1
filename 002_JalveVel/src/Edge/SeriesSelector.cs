using System;
using System.Collections.Generic;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge
{
    /// <summary>
    /// A selector that looks at one symbol's bars and picks the bars that are events: a chart
    /// script's Event output, a candle pattern, a price or volume range.
    /// </summary>
    public abstract class SeriesSelector : Selector
    {
        /// <summary>
        /// The bars of the data the selector picks, with the values it records for them.
        /// </summary>
        public abstract SeriesSelection Select(IDataProvider data);
    }

    /// <summary>
    /// What a series selector gives for one symbol: for each bar whether it is an event, and
    /// the values recorded with the events by name. A chart script with its own entry and exit
    /// events (LongEntryEvent, LongExitEvent) gives both.
    /// </summary>
    public class SeriesSelection
    {
        public SeriesSelection(int count)
        {
            Events = new bool[count];
        }

        /// <summary>
        /// True for the bars that are events, one a bar, oldest first.
        /// </summary>
        public bool[] Events { get; }

        /// <summary>
        /// The script's own exit events; null when the selector has none.
        /// </summary>
        public bool[] ExitEvents { get; set; }

        /// <summary>
        /// True when Events are a script's own entry events.
        /// </summary>
        public bool IsScripted { get; set; }

        /// <summary>
        /// The values recorded with each event, one a bar, by name.
        /// </summary>
        public Dictionary<string, double[]> Values { get; } = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
    }
}

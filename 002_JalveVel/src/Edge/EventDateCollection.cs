using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalveVel.Edge
{
    /// <summary>
    /// The events of a scan by date: one EventDate a date. Scans give it in ascending date order.
    /// </summary>
    public class EventDateCollection : Collection<EventDate>
    {
        private readonly Dictionary<DateTime, EventDate> byDate = new Dictionary<DateTime, EventDate>();

        /// <summary>
        /// True when the events are a script's own entry events (its LongEntryEvent output), so the
        /// trade simulation takes its entry prices and levels from them.
        /// </summary>
        public bool ScriptedEntryEvents { get; set; }

        /// <summary>
        /// True when the events came with the script's own exit events (its LongExitEvent output).
        /// </summary>
        public bool ScriptedExitEvents { get; set; }

        public EventDate this[DateTime date]
        {
            get
            {
                EventDate found;
                return byDate.TryGetValue(date, out found) ? found : null;
            }
        }

        public bool Contains(DateTime date)
        {
            return byDate.ContainsKey(date);
        }

        protected override void InsertItem(int index, EventDate item)
        {
            base.InsertItem(index, item);
            item.View = this;
            byDate[item.Date] = item;
        }

        protected override void SetItem(int index, EventDate item)
        {
            byDate.Remove(this[index].Date);
            base.SetItem(index, item);
            item.View = this;
            byDate[item.Date] = item;
        }

        protected override void RemoveItem(int index)
        {
            byDate.Remove(this[index].Date);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            byDate.Clear();
            base.ClearItems();
        }

        public bool ContainsScriptedEntryEvents()
        {
            return ScriptedEntryEvents;
        }

        public bool ContainsScriptedExitEvents()
        {
            return ScriptedExitEvents;
        }

        /// <summary>
        /// The first date of the events; DateTime.MinValue when there are none.
        /// </summary>
        public DateTime Earliest => Count == 0 ? DateTime.MinValue : this.Min(ed => ed.Date);

        /// <summary>
        /// The last date of the events; DateTime.MinValue when there are none.
        /// </summary>
        public DateTime Latest => Count == 0 ? DateTime.MinValue : this.Max(ed => ed.Date);

        /// <summary>
        /// Gives each event of each date the value "rank": its place in the date's order, from 1.
        /// </summary>
        public void AddRankings()
        {
            foreach (EventDate ed in this)
            {
                int rank = 0;
                foreach (EdgeEvent ee in ed)
                    ee["rank"] = (double)++rank;
            }
        }

        /// <summary>
        /// The symbols that have events, each once, with the name an event gives as its
        /// "Description".
        /// </summary>
        public HashSet<SymbolInfo> GetAllSymbolInfos()
        {
            HashSet<SymbolInfo> infos = new HashSet<SymbolInfo>();
            foreach (EventDate ed in this)
            {
                foreach (EdgeEvent ee in ed)
                {
                    if (ee.Symbol != null)
                        infos.Add(new SymbolInfo(ee.Symbol, ee["Description"] as string));
                }
            }
            return infos;
        }

        /// <summary>
        /// The names of the events' values, each once, in the order they first appear.
        /// </summary>
        public List<string> GetDataNames()
        {
            List<string> names = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (EventDate ed in this)
                foreach (EdgeEvent ee in ed)
                    foreach (string name in ee.DataNames)
                        if (seen.Add(name))
                            names.Add(name);
            return names;
        }

        /// <summary>
        /// The most events any one date has.
        /// </summary>
        public int GetMaxColEvents()
        {
            return Count == 0 ? 0 : this.Max(ed => ed.Count);
        }

        public int GetTotalEventCount()
        {
            return this.Sum(ed => ed.Count);
        }

        /// <summary>
        /// The order of the dates: Ascending or Descending when they are in that order, Unknown
        /// when they are in neither.
        /// </summary>
        public SortDirection GetSortDirection()
        {
            bool ascending = true, descending = true;
            for (int i = 1; i < Count; i++)
            {
                if (this[i].Date < this[i - 1].Date)
                    ascending = false;
                if (this[i].Date > this[i - 1].Date)
                    descending = false;
            }
            if (ascending)
                return SortDirection.Ascending;
            return descending ? SortDirection.Descending : SortDirection.Unknown;
        }

        /// <summary>
        /// Puts the dates in the order; Unknown leaves them as they are.
        /// </summary>
        public void SortByDate(SortDirection direction)
        {
            if (direction == SortDirection.Unknown)
                return;
            List<EventDate> sorted = direction == SortDirection.Descending
                ? this.OrderByDescending(ed => ed.Date).ToList()
                : this.OrderBy(ed => ed.Date).ToList();
            for (int i = 0; i < sorted.Count; i++)
                Items[i] = sorted[i];
        }

        /// <summary>
        /// Adds the other collection's events: its dates this one lacks, and its events of the
        /// dates both have.
        /// </summary>
        public void Merge(EventDateCollection other)
        {
            if (other == null)
                return;
            foreach (EventDate ed in other)
            {
                EventDate mine = this[ed.Date];
                if (mine == null)
                {
                    mine = new EventDate(ed.Date);
                    Add(mine);
                }
                foreach (EdgeEvent ee in ed)
                {
                    if (!mine.ContainsSymbol(ee.Symbol))
                        mine.Add(ee.Copy(mine));
                }
            }
            ScriptedEntryEvents |= other.ScriptedEntryEvents;
            ScriptedExitEvents |= other.ScriptedExitEvents;
            SortByDate(SortDirection.Ascending);
        }
    }
}

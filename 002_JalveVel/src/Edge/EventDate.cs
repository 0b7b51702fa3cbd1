using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace JalveVel.Edge
{
    /// <summary>
    /// The events of one date, at most one a symbol, in an order the scan or a rank gives them.
    /// </summary>
    public class EventDate : IEnumerable<EdgeEvent>
    {
        private List<EdgeEvent> events = new List<EdgeEvent>();
        private readonly Dictionary<string, EdgeEvent> bySymbol = new Dictionary<string, EdgeEvent>(StringComparer.OrdinalIgnoreCase);

        public EventDate(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; }

        /// <summary>
        /// The collection the date belongs to.
        /// </summary>
        public EventDateCollection View { get; set; }

        public int Count => events.Count;

        public EdgeEvent this[int index] => events[index];

        /// <summary>
        /// Adds the event to the date; an event of a symbol the date already has gives its values
        /// to that event instead.
        /// </summary>
        public void Add(EdgeEvent edgeEvent)
        {
            EdgeEvent existing;
            if (edgeEvent.Symbol != null && bySymbol.TryGetValue(edgeEvent.Symbol, out existing))
            {
                if (!ReferenceEquals(existing, edgeEvent))
                {
                    foreach (string name in edgeEvent.DataNames)
                        existing[name] = edgeEvent[name];
                }
                return;
            }
            edgeEvent.EventDate = this;
            events.Add(edgeEvent);
            if (edgeEvent.Symbol != null)
                bySymbol[edgeEvent.Symbol] = edgeEvent;
        }

        public bool ContainsSymbol(string symbol)
        {
            return symbol != null && bySymbol.ContainsKey(symbol);
        }

        /// <summary>
        /// The event of the symbol; null when the date has none.
        /// </summary>
        public EdgeEvent GetEvent(string symbol)
        {
            EdgeEvent found;
            return symbol != null && bySymbol.TryGetValue(symbol, out found) ? found : null;
        }

        /// <summary>
        /// Adds copies of the other date's events. A symbol this date already has gets the other
        /// event at the end of its PrevItem chain, so merging from the latest date back chains each
        /// symbol's events from the latest to the earliest.
        /// </summary>
        public void MergeEvents(EventDate other)
        {
            if (other == null)
                return;
            foreach (EdgeEvent ev in other.events)
            {
                EdgeEvent existing = GetEvent(ev.Symbol);
                if (existing == null)
                {
                    EdgeEvent copy = ev.Copy(this);
                    copy.PrevItem = null;
                    Add(copy);
                }
                else
                {
                    EdgeEvent last = existing;
                    while (last.PrevItem != null)
                        last = last.PrevItem;
                    EdgeEvent copy = ev.Copy(other);
                    copy.PrevItem = null;
                    last.PrevItem = copy;
                }
            }
        }

        /// <summary>
        /// Removes the events marked for discard.
        /// </summary>
        public void RemoveDiscards()
        {
            foreach (EdgeEvent ev in events.Where(e => e.MarkForDiscard))
                bySymbol.Remove(ev.Symbol ?? string.Empty);
            events.RemoveAll(e => e.MarkForDiscard);
        }

        /// <summary>
        /// Keeps the first <paramref name="count"/> events and removes the rest.
        /// </summary>
        public void Truncate(int count)
        {
            for (int i = Math.Max(0, count); i < events.Count; i++)
                events[i].MarkForDiscard = true;
            RemoveDiscards();
        }

        /// <summary>
        /// Sorts the events by the named value; events without the value go last.
        /// </summary>
        public void SortByEventValue(string name, SortDirection direction)
        {
            events.Sort((a, b) => compareValues(a.GetEventValue(name), b.GetEventValue(name), direction));
        }

        /// <summary>
        /// As SortByEventValue, but events of equal value keep their order.
        /// </summary>
        public void SortStableByEventValue(string name, SortDirection direction)
        {
            events = events.Select((e, i) => new { e, i })
                .OrderBy(x => x.e, Comparer<EdgeEvent>.Create((a, b) => compareValues(a.GetEventValue(name), b.GetEventValue(name), direction)))
                .ThenBy(x => x.i)
                .Select(x => x.e)
                .ToList();
        }

        private static int compareValues(double a, double b, SortDirection direction)
        {
            bool aNaN = double.IsNaN(a), bNaN = double.IsNaN(b);
            if (aNaN || bNaN)
                return aNaN == bNaN ? 0 : (aNaN ? 1 : -1);
            int result = a.CompareTo(b);
            return direction == SortDirection.Descending ? -result : result;
        }

        public IEnumerator<EdgeEvent> GetEnumerator()
        {
            return events.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return Date.ToShortDateString() + " (" + Count + ")";
        }
    }
}

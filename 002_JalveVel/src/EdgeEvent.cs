using System;
using System.Collections.Generic;
using System.Globalization;
using JalveVel.Edge;

namespace JalveVel
{
    /// <summary>
    /// One event of a scan: a symbol on the date of its EventDate, with the values the scan
    /// recorded for it by name (the script's outputs on that bar, a rank, a description ...).
    /// Events merged from several dates of the same symbol are chained through PrevItem, the
    /// later event first.
    /// </summary>
    public class EdgeEvent
    {
        private readonly Dictionary<string, object> data = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> dataNames = new List<string>();

        public EdgeEvent(string symbol)
        {
            Symbol = symbol;
        }

        public EdgeEvent(EventDate eventDate, string symbol) : this(symbol)
        {
            EventDate = eventDate;
        }

        public string Symbol { get; set; }

        /// <summary>
        /// The date the event belongs to; null until it is added to one.
        /// </summary>
        public EventDate EventDate { get; set; }

        /// <summary>
        /// The date column the event sits in: the same as EventDate.
        /// </summary>
        public EventDate Column
        {
            get { return EventDate; }
            set { EventDate = value; }
        }

        public DateTime Date => EventDate?.Date ?? DateTime.MinValue;

        /// <summary>
        /// The same symbol's event of an earlier date merged into this one; null when none.
        /// </summary>
        public EdgeEvent PrevItem { get; set; }

        /// <summary>
        /// Set to have RemoveDiscards of the event's date drop the event.
        /// </summary>
        public bool MarkForDiscard { get; set; }

        /// <summary>
        /// A value of the event by name (case-insensitive); null when it has none. Setting a value
        /// adds the name.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                return name != null && data.TryGetValue(name, out value) ? value : null;
            }
            set
            {
                if (!data.ContainsKey(name))
                    dataNames.Add(name);
                data[name] = value;
            }
        }

        /// <summary>
        /// The names of the event's values, in the order they were first set.
        /// </summary>
        public IList<string> DataNames => dataNames;

        public bool TryGetData(string name, ref object value)
        {
            object found;
            if (name == null || !data.TryGetValue(name, out found))
                return false;
            value = found;
            return true;
        }

        /// <summary>
        /// The value of the name as a number; NaN when the event has no such value or it is not a
        /// number.
        /// </summary>
        public double GetEventValue(string name)
        {
            object value = this[name];
            if (value == null)
                return double.NaN;
            if (value is double d)
                return d;
            if (value is bool b)
                return b ? 1.0 : 0.0;
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return double.NaN;
                }
            }
            double parsed;
            return double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : double.NaN;
        }

        /// <summary>
        /// A copy of the event (its values and chain) for another date.
        /// </summary>
        public EdgeEvent Copy(EventDate eventDate)
        {
            EdgeEvent copy = new EdgeEvent(eventDate, Symbol);
            foreach (string name in dataNames)
                copy[name] = data[name];
            copy.PrevItem = PrevItem;
            return copy;
        }

        public override string ToString()
        {
            return Symbol;
        }
    }
}

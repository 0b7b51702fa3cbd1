using System;
using System.Collections;
using System.Collections.Generic;

namespace JalveVel.Edge
{
    /// <summary>
    /// The bars of one symbol, oldest first, one entry a bar in every list.
    /// </summary>
    public class BarSeries : IEnumerable<Bar>
    {
        public string Symbol { get; set; }
        public string Name { get; set; }

        public List<DateTime> Date { get; } = new List<DateTime>();
        public List<double> Open { get; } = new List<double>();
        public List<double> High { get; } = new List<double>();
        public List<double> Low { get; } = new List<double>();
        public List<double> Close { get; } = new List<double>();
        public List<double> Volume { get; } = new List<double>();
        public List<double> OpenInterest { get; } = new List<double>();

        public BarSeries()
        {
        }

        public BarSeries(string symbol, string name)
        {
            Symbol = symbol;
            Name = name;
        }

        public int Count => Date.Count;

        /// <summary>
        /// The bar at <paramref name="index"/>, oldest first.
        /// </summary>
        public Bar this[int index] => new Bar
        {
            Date = Date[index],
            Open = Open[index],
            High = High[index],
            Low = Low[index],
            Close = Close[index],
            Volume = Volume[index],
            OpenInterest = OpenInterest[index]
        };

        public IEnumerator<Bar> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(DateTime date, double open, double high, double low, double close, double volume, double openInterest = 0)
        {
            Date.Add(date);
            Open.Add(open);
            High.Add(high);
            Low.Add(low);
            Close.Add(close);
            Volume.Add(volume);
            OpenInterest.Add(openInterest);
        }

        /// <summary>
        /// The index of the bar dated exactly <paramref name="date"/>, or -1.
        /// </summary>
        public int IndexOf(DateTime date)
        {
            int index = Date.BinarySearch(date);
            return index >= 0 ? index : -1;
        }

        public bool Contains(DateTime date)
        {
            return IndexOf(date) >= 0;
        }

        /// <summary>
        /// The date of the last bar before <paramref name="date"/>; DateTime.MinValue when no bar
        /// comes before it.
        /// </summary>
        public DateTime DateBefore(DateTime date)
        {
            int index = Date.BinarySearch(date);
            if (index < 0)
                index = ~index;
            return index > 0 ? Date[index - 1] : DateTime.MinValue;
        }

        /// <summary>
        /// The values of one bar component, for example BarComponent.Close gives the closes.
        /// </summary>
        public List<double> GetComponent(BarComponent component)
        {
            switch (component)
            {
                case BarComponent.Open: return Open;
                case BarComponent.High: return High;
                case BarComponent.Low: return Low;
                case BarComponent.Close: return Close;
                case BarComponent.Volume: return Volume;
                default: return null;
            }
        }

        /// <summary>
        /// The bars dated from <paramref name="from"/> to <paramref name="to"/>, both included.
        /// </summary>
        public BarSeries Slice(DateTime from, DateTime to)
        {
            BarSeries result = new BarSeries(Symbol, Name);
            for (int i = 0; i < Count; i++)
            {
                if (Date[i] >= from && Date[i] <= to)
                    result.Add(Date[i], Open[i], High[i], Low[i], Close[i], Volume[i], OpenInterest[i]);
            }
            return result;
        }
    }
}

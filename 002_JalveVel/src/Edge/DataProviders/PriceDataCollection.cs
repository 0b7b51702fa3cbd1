/*
 * Holds one symbol's bars together with its symbol and name, and copies them into a BarSeries,
 * keeping their order.
 */
using System.Collections.Generic;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// The bars of one symbol as a provider returns them, oldest first.
    /// </summary>
    public class PriceDataCollection : List<PriceData>
    {
        public string Symbol { get; set; }
        public string Name { get; set; }

        public PriceDataCollection()
        {
        }

        public PriceDataCollection(IEnumerable<PriceData> bars) : base(bars)
        {
        }

        public BarSeries ToBarSeries()
        {
            BarSeries result = new BarSeries(Symbol, Name);
            // Bars are added in list order; GetPrices has already sorted them oldest first.
            foreach (PriceData pd in this)
                result.Add(pd.Date, pd.Open, pd.High, pd.Low, pd.Close, pd.Volume, pd.OpenInterest);
            return result;
        }
    }
}

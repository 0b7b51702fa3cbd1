using System;
using System.Collections.Generic;
using JalveVel.Edge;

namespace JalveVel.Core
{
    /// <summary>
    /// Collects the series selectors every bar of an entry scan must also pass (the global price
    /// and volume filters, the exchange and index filters).
    /// </summary>
    public class GatherSeriesSelectorsEventArgs : EventArgs
    {
        public List<SeriesSelector> Selectors { get; } = new List<SeriesSelector>();

        public void AddSelector(SeriesSelector selector)
        {
            if (selector != null)
                Selectors.Add(selector);
        }
    }
}

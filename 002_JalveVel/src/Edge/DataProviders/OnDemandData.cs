using System;
using System.Collections.Generic;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// The intraday bars fetched on demand for the symbols of a list: today's bar so far for each
    /// symbol, and when they were fetched.
    /// </summary>
    public class OnDemandData
    {
        public Dictionary<string, PriceData> OnDemandBars { get; } = new Dictionary<string, PriceData>(StringComparer.OrdinalIgnoreCase);
        public DateTime DateAndTimeUpdated { get; set; }
    }
}

/*
 * Supplies daily bars from Norgate Data: ReadPrices asks the Norgate API for the symbol's range
 * and parses its CSV answer with the shared server parser, after which the base class's GetPrices
 * filters, orders and names them.
 */
using System;
using JalveVel.Core;
using JalveVel.DataServers;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Prices from Norgate Data through the Norgate data API, available where the program found
    /// the API at start (Program.IsNorgateAPIAvailable).
    /// </summary>
    public class NorgatePriceDataProvider : PriceDataProvider
    {
        public const string NorgateGlobalName = "Norgate";

        public NorgatePriceDataProvider()
        {
            Name = NorgateGlobalName;
            Description = "Gets data from Norgate Data";
        }

        public override string GlobalName => NorgateGlobalName;

        public override bool IsAvailable()
        {
            return Program.IsNorgateAPIAvailable;
        }

        public override string NotSelectableMessage => "The Norgate Data API is not available on this computer.";

        protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
        {
            // Checked again here, so a provider reached by global name where the API is missing
            // returns no bars instead of calling the API.
            if (!IsAvailable())
                return new PriceDataCollection();
            return ParseServerPrices(NorgateDataApi.DownloadPrices(symbol, from, to));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Core;
using JalveVel.DataServers;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Daily prices downloaded from Yahoo! online. ServerAddress says where the download service is
    /// (by default the data server the updates come from, which answers the same requests).
    /// </summary>
    public class YahooPriceDataProvider : PriceDataProvider
    {
        public const string YahooGlobalName = "Yahoo";

        public YahooPriceDataProvider()
        {
            Name = YahooGlobalName;
            Description = "Daily prices from Yahoo! online";
        }

        public override string GlobalName => YahooGlobalName;

        public string ServerAddress { get; set; }

        DataServer server => new DataServer(string.IsNullOrEmpty(ServerAddress) ? DataUpdateStatusManager.baseAddress : ServerAddress);

        public override bool IsAvailable()
        {
            return server.IsReachable;
        }

        public override string NotSelectableMessage => "Yahoo! online can not be reached.";

        protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
        {
            DataServer s = server;
            return s.IsReachable ? ParseServerPrices(s.DownloadPrices(symbol, from, to)) : new PriceDataCollection();
        }

        public override List<SymbolInfo> GetAllSymbols()
        {
            DataServer s = server;
            return s.IsReachable ? s.ListSymbols().Select(p => new SymbolInfo(p.Key, p.Value)).ToList() : new List<SymbolInfo>();
        }

        public override DateTime? GetLastDate()
        {
            DataServer s = server;
            return s.IsReachable ? s.GetLastDate() : null;
        }
    }
}

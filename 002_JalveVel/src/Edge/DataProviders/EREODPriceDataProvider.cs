using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Core;
using JalveVel.DataServers;
using JalveVel.Licensing;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// End-of-day prices from the EREOD data server. ServerAddress says where the server is; by
    /// default the data server the updates come from (DataUpdateStatusManager.baseAddress).
    /// </summary>
    public class EREODPriceDataProvider : PriceDataProvider
    {
        public const string EREODGlobalName = "EREOD";

        public EREODPriceDataProvider()
        {
            Name = EREODGlobalName;
            Description = "End of day data from the EREOD data server";
        }

        public override string GlobalName => EREODGlobalName;

        public string ServerAddress { get; set; }

        DataServer server => new DataServer(string.IsNullOrEmpty(ServerAddress) ? DataUpdateStatusManager.baseAddress : ServerAddress, PriceArea);

        /// <summary>The server's folder of the prices this provider reads.</summary>
        protected virtual string PriceArea => DataServer.EodArea;

        /// <summary>The server's end-of-day data is premium data: read only where the licence allows it.</summary>
        protected virtual bool IsPremiumData => true;

        bool canRead(DataServer s) => s.IsReachable && (!IsPremiumData || Licenser.AllowFetchPremiumData);

        public override bool IsAvailable()
        {
            return canRead(server);
        }

        public override string NotSelectableMessage => IsPremiumData && !Licenser.AllowFetchPremiumData ? Licenser.TextNotSubscribedDownloadData : "The EREOD data server can't be reached.";

        protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
        {
            DataServer s = server;
            return canRead(s) ? ParseServerPrices(s.DownloadPrices(symbol, from, to)) : new PriceDataCollection();
        }

        public override List<SymbolInfo> GetAllSymbols()
        {
            DataServer s = server;
            return canRead(s) ? s.ListSymbols().Select(p => new SymbolInfo(p.Key, p.Value)).ToList() : new List<SymbolInfo>();
        }

        /// <summary>The earnings release times of the symbol the server holds (none when it can't be reached).</summary>
        public List<DateTime> GetEarningsDates(string symbol)
        {
            DataServer s = server;
            var dates = new List<DateTime>();
            if (canRead(s) && !string.IsNullOrEmpty(symbol))
                foreach (string line in s.DownloadEarnings(symbol).Split('\n'))
                    if (DateTime.TryParse(line.Trim(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime d))
                        dates.Add(d);
            return dates;
        }

        public override DateTime? GetLastDate()
        {
            DataServer s = server;
            return canRead(s) ? s.GetLastDate() : null;
        }
    }
}

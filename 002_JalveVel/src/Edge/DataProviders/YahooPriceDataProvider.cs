using JalveVel.DataServers;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Daily prices downloaded from Yahoo! online. ServerAddress says where the download service is
    /// (by default the data server the updates come from); Yahoo's prices are its own, never the
    /// EREOD server's end-of-day data.
    /// </summary>
    public class YahooPriceDataProvider : EREODPriceDataProvider
    {
        public const string YahooGlobalName = "Yahoo";

        public YahooPriceDataProvider()
        {
            Name = YahooGlobalName;
            Description = "Daily prices from Yahoo! online";
        }

        public override string GlobalName => YahooGlobalName;

        protected override bool IsPremiumData => false;

        protected override string PriceArea => DataServer.YahooArea;

        public override string NotSelectableMessage => "Yahoo! online can not be reached.";
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JalveVel.Core;
using JalveVel.DataServers;
using Serilog;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Intraday quotes from the data server: the latest bar of a symbol so far today.
    /// </summary>
    public class IntradayDataProvider : ConfigurationDefinition
    {
        public IntradayDataProvider()
        {
            Name = "EREOD Intraday";
            Description = "Intraday quotes from the EREOD data server";
        }

        /// <summary>
        /// The server's address; by default the data server the updates come from. The intraday
        /// feed is a server of its own there, never the server's end-of-day data.
        /// </summary>
        public string ServerAddress { get; set; }

        DataServer server => new DataServer(string.IsNullOrEmpty(ServerAddress) ? DataUpdateStatusManager.baseAddress : ServerAddress, DataServer.IntradayArea);

        /// <summary>
        /// The latest bar of the symbol; null when the server does not know it or can't be reached.
        /// </summary>
        public PriceData GetQuote(string symbol)
        {
            try
            {
                DataServer s = server;
                if (!s.IsReachable || string.IsNullOrWhiteSpace(symbol))
                    return null;
                string line = s.GetQuote(symbol);
                if (line == null)
                    return null;
                return PriceDataProvider.ParseServerPriceLine(line);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Could not get the intraday quote of {Symbol}", symbol);
                return null;
            }
        }

        /// <summary>
        /// One value of the latest bar of the definition's symbol ("PROVIDER;SYMBOL" or the symbol
        /// alone) as a double: "OPEN", "HIGH", "LOW", "LAST" (or "CLOSE", "PRICE"), "VOLUME"; null
        /// when the symbol or the value is unknown.
        /// </summary>
        public object GetData(string definition, string indicator)
        {
            PriceData quote = GetQuote(definition?.Substring(definition.IndexOf(';') + 1));
            if (quote == null || indicator == null)
                return null;
            switch (indicator.Trim().ToUpperInvariant())
            {
                case "OPEN": return quote.Open;
                case "HIGH": return quote.High;
                case "LOW": return quote.Low;
                case "LAST":
                case "CLOSE":
                case "PRICE": return quote.Close;
                case "VOLUME": return quote.Volume;
                default: return null;
            }
        }
    }

    /// <summary>
    /// The intraday data source and whether the user has intraday data turned on; tells charts
    /// and workbooks when new intraday data has arrived.
    /// </summary>
    public sealed class IntradayDataProviders
    {
        static readonly Lazy<IntradayDataProviders> instance = new Lazy<IntradayDataProviders>(() => new IntradayDataProviders());

        readonly List<IntradayDataProvider> definitions = new List<IntradayDataProvider>();

        IntradayDataProviders()
        {
            if (File.Exists(configurationFilename))
            {
                try
                {
                    foreach (XElement element in XDocument.Load(configurationFilename).Root.Elements("Definition"))
                        if (ConfigurationDefinition.FromXml(element) is IntradayDataProvider p)
                            definitions.Add(p);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Could not read the intraday data providers from {Filename}", configurationFilename);
                }
            }
            if (definitions.Count == 0)
                definitions.Add(new IntradayDataProvider { IsDefault = true });
        }

        public static IntradayDataProviders Instance => instance.Value;

        static string configurationFilename => Path.Combine(PathResolver.ApplicationConfigDir, "IntradayDataProviders.xml");

        public event EventHandler DataUpdated;

        /// <summary>
        /// True when the user has turned intraday data on (Home, Enable Intraday).
        /// </summary>
        public bool EnableIntraday { get; set; }

        public List<IntradayDataProvider> Definitions => definitions;

        /// <summary>
        /// The intraday provider marked default, or else the first.
        /// </summary>
        public IntradayDataProvider DefaultProvider => definitions.FirstOrDefault(d => d.IsDefault) ?? definitions.FirstOrDefault();

        public void Save(IEnumerable<IntradayDataProvider> providers)
        {
            List<IntradayDataProvider> list = providers.ToList();
            definitions.Clear();
            definitions.AddRange(list);
            Directory.CreateDirectory(Path.GetDirectoryName(configurationFilename));
            new XDocument(new XElement("IntradayDataProviders", list.Select(p => p.ToXml()))).Save(configurationFilename);
        }

        public void OnDataUpdated()
        {
            DataUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}

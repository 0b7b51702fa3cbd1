using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveVel.Core;
using JalveVel.DataServers;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// Prices from the PELRATRA program's price database. DataDir says where PELRATRA keeps its
    /// data; by default the "PELRATRA" folder of the documents root.
    /// </summary>
    public class PELRATRAPriceDataProvider : PriceDataProvider
    {
        public const string PELRATRAGlobalName = "PELRATRA";

        string dataDir;

        public PELRATRAPriceDataProvider()
        {
            Name = PELRATRAGlobalName;
            Description = "Gets data from PELRATRA";
        }

        public override string GlobalName => PELRATRAGlobalName;

        /// <summary>
        /// The PELRATRA data folder; null when there is none on this computer.
        /// </summary>
        public string DataDir
        {
            get
            {
                string dir = dataDir ?? Path.Combine(PathResolver.UserDocumentsRoot, PELRATRAGlobalName);
                return Directory.Exists(dir) ? dir : null;
            }
            set { dataDir = value; }
        }

        PelratraDatabase database => new PelratraDatabase(DataDir);

        /// <summary>
        /// The price database inside the data folder; null when it is missing.
        /// </summary>
        public string StockDbFilename => database.StockDbFilename;

        public string getDBVersion()
        {
            return database.GetVersion();
        }

        public override bool IsAvailable()
        {
            return true;
        }

        public override bool IsSelectable()
        {
            return !string.IsNullOrEmpty(StockDbFilename);
        }

        public override string NotSelectableMessage => "PELRATRA's price database was not found on this computer.";

        protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
        {
            if (StockDbFilename == null)
                return new PriceDataCollection();
            return ParseServerPrices(database.AsServer().DownloadPrices(symbol, from, to));
        }

        public override List<SymbolInfo> GetAllSymbols()
        {
            if (StockDbFilename == null)
                return new List<SymbolInfo>();
            return database.AsServer().ListSymbols().Select(p => new SymbolInfo(p.Key, p.Value)).ToList();
        }

        public override DateTime? GetLastDate()
        {
            return StockDbFilename == null ? null : database.AsServer().GetLastDate();
        }
    }
}

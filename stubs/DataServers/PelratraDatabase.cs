// Stand-in for the PELRATRA program's price database (the data PELRATRA installs per Windows
// account). It can't be had here, so this reads the same data from price files in the data
// folder: StockDb/<SYMBOL>.csv ("Date,Open,High,Low,Close,Volume", dates yyyy-MM-dd),
// StockDb/symbols.csv ("Symbol,Name") and StockDb/version.txt.
using System;
using System.IO;

namespace JalveVel.DataServers
{
    public class PelratraDatabase
    {
        public PelratraDatabase(string dataDir)
        {
            DataDir = dataDir;
        }

        public string DataDir { get; }

        /// <summary>The price database; null when the data folder holds none.</summary>
        public string StockDbFilename
        {
            get
            {
                if (string.IsNullOrEmpty(DataDir))
                    return null;
                string db = Path.Combine(DataDir, "StockDb");
                return Directory.Exists(db) ? db : null;
            }
        }

        public string GetVersion()
        {
            string db = StockDbFilename;
            string versionFile = db == null ? null : Path.Combine(db, "version.txt");
            return versionFile != null && File.Exists(versionFile) ? File.ReadAllText(versionFile).Trim() : string.Empty;
        }

        /// <summary>The database read as a data server (same requests, same answers).</summary>
        public DataServer AsServer()
        {
            return new DataServer(DataDir, "StockDb");
        }
    }
}

/*
 * Reads a snapshot file on first use and serves its symbols, date range and bars. It also wraps
 * the snapshot as a price data provider, so the rest of the program can read it like any other
 * source. The constructor reads nothing; the first call to SymbolInfos, GetBarSeries, EarliestDate
 * or LatestDate runs load, which parses the whole file once and caches the result for the life of
 * the object. Changes made to the file after that are not seen by the same instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Core
{
    /// <summary>
    /// A snapshot file read back: the symbols it holds, the dates it covers and the bars of each
    /// symbol. A snapshot is a text file: "#" lines describe it ("#Provider=", "#Symbol=AAPL,Apple
    /// Inc"), every other line is one bar, "Symbol,yyyy-MM-dd,Open,High,Low,Close,Volume".
    /// </summary>
    public class SnapshotInfoProxy
    {
        public const string Extension = ".snapshot";

        /// <summary>
        /// Bars keyed by symbol without regard to case; null means the file has not been loaded
        /// yet.
        /// </summary>
        Dictionary<string, BarSeries> series;
        List<SnapshotSymbolInfo> symbolInfos;
        /// <summary>
        /// Built on first use of DataManager and reused afterwards.
        /// </summary>
        DataManagerBase dataManager;

        public SnapshotInfoProxy(string filename)
        {
            // The full path is fixed at construction, so a later change of working directory does
            // not change which file is read.
            FilenameDb = Path.GetFullPath(filename);
        }

        /// <summary>
        /// The snapshot's file.
        /// </summary>
        public string FilenameDb { get; }

        public string ProviderName { get; private set; }

        void load()
        {
            // A series that is not null marks a finished load, so the file is parsed at most once.
            if (series != null)
                return;
            // Lookups ignore case, so "aapl" finds the series declared as "AAPL".
            Dictionary<string, BarSeries> all = new Dictionary<string, BarSeries>(StringComparer.OrdinalIgnoreCase);
            List<SnapshotSymbolInfo> infos = new List<SnapshotSymbolInfo>();
            foreach (string line in File.ReadLines(FilenameDb))
            {
                if (line.StartsWith("#Symbol=", StringComparison.Ordinal))
                {
                    // 8 is the length of "#Symbol="; "#Symbol=AAPL,Apple Inc" gives symbol "AAPL"
                    // and name "Apple Inc", and a line with no comma gives a null name.
                    string text = line.Substring(8);
                    int comma = text.IndexOf(',');
                    string symbol = comma < 0 ? text : text.Substring(0, comma);
                    string name = comma < 0 ? null : text.Substring(comma + 1);
                    infos.Add(new SnapshotSymbolInfo { Symbol = symbol, Name = name });
                    // A repeated #Symbol line adds a second info entry and starts a new empty
                    // series, dropping bars read for that symbol before.
                    all[symbol] = new BarSeries(symbol, name);
                    continue;
                }
                if (line.StartsWith("#Provider=", StringComparison.Ordinal))
                {
                    // 10 is the length of "#Provider="; a later Provider line overwrites an
                    // earlier one.
                    ProviderName = line.Substring(10);
                    continue;
                }
                // Other header lines such as #Snapshot and #Created, and blank lines, are skipped.
                if (line.StartsWith("#", StringComparison.Ordinal) || string.IsNullOrWhiteSpace(line))
                    continue;

                string[] p = line.Split(',');
                // A bar line needs at least seven fields and a symbol declared by an earlier
                // #Symbol line; extra fields are ignored.
                if (p.Length < 7 || !all.TryGetValue(p[0], out BarSeries bars))
                    continue;
                // A malformed date or number throws FormatException out of load, and the snapshot
                // stays unloaded.
                bars.Add(DateTime.ParseExact(p[1], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                    double.Parse(p[2], CultureInfo.InvariantCulture), double.Parse(p[3], CultureInfo.InvariantCulture),
                    double.Parse(p[4], CultureInfo.InvariantCulture), double.Parse(p[5], CultureInfo.InvariantCulture),
                    double.Parse(p[6], CultureInfo.InvariantCulture));
            }
            // Start and end dates are taken from the first and last bars in file order; a symbol
            // with no bars keeps its dates unset.
            foreach (SnapshotSymbolInfo info in infos)
            {
                BarSeries bars = all[info.Symbol];
                if (bars.Count > 0)
                {
                    info.StartDate = bars.Date[0];
                    info.EndDate = bars.Date[bars.Count - 1];
                }
            }
            // The fields are assigned only after a full parse, so a load that threw is tried again
            // on the next access.
            symbolInfos = infos;
            series = all;
        }

        public List<SnapshotSymbolInfo> SymbolInfos
        {
            get { load(); return symbolInfos; }
        }

        /// <summary>
        /// The bars of the symbol in the snapshot; null when it holds none.
        /// </summary>
        public BarSeries GetBarSeries(string symbol)
        {
            load();
            // A null symbol, an unknown symbol and a declared symbol with no bars all give null.
            return symbol != null && series.TryGetValue(symbol, out BarSeries bars) && bars.Count > 0 ? bars : null;
        }

        /// <summary>
        /// The first date of any symbol; DateTime.MaxValue for an empty snapshot.
        /// </summary>
        public DateTime EarliestDate
        {
            get
            {
                load();
                // With one series starting on day 5 and another on day 2, the result is day 2;
                // empty series are ignored before taking the minimum.
                return series.Values.Where(s => s.Count > 0).Select(s => s.Date[0]).DefaultIfEmpty(DateTime.MaxValue).Min();
            }
        }

        /// <summary>
        /// The last date of any symbol; DateTime.MinValue for an empty snapshot.
        /// </summary>
        public DateTime LatestDate
        {
            get
            {
                load();
                return series.Values.Where(s => s.Count > 0).Select(s => s.Date[s.Count - 1]).DefaultIfEmpty(DateTime.MinValue).Max();
            }
        }

        /// <summary>
        /// A data manager reading this snapshot's bars.
        /// </summary>
        public DataManagerBase DataManager => dataManager ?? (dataManager = new SnapshotPriceDataProvider(this).DataManager);

        /// <summary>
        /// Reads the bars of a snapshot as a price data provider does.
        /// </summary>
        sealed class SnapshotPriceDataProvider : PriceDataProvider
        {
            readonly SnapshotInfoProxy snapshot;

            public SnapshotPriceDataProvider(SnapshotInfoProxy snapshot)
            {
                this.snapshot = snapshot;
                // The provider takes its name from the file name without its extension, so
                // "Tech.snapshot" gives "Tech".
                Name = Path.GetFileNameWithoutExtension(snapshot.FilenameDb);
                Description = "Snapshot " + snapshot.FilenameDb;
            }

            public override bool IsConfigurable()
            {
                // Returns false, since there is nothing to set: the provider always reads the file
                // held by the proxy.
                return false;
            }

            protected override PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to)
            {
                // An unknown or empty symbol gives an empty collection instead of null.
                BarSeries bars = snapshot.GetBarSeries(symbol);
                PriceDataCollection result = new PriceDataCollection();
                if (bars == null)
                    return result;
                for (int i = 0; i < bars.Count; i++)
                    result.Add(new PriceData { Date = bars.Date[i], Open = bars.Open[i], High = bars.High[i], Low = bars.Low[i], Close = bars.Close[i], Volume = bars.Volume[i] });
                result.Name = bars.Name;
                return result;
            }

            public override List<SymbolInfo> GetAllSymbols()
            {
                return SnapshotSymbolInfo.ConvertToSymbolInfoList(snapshot.SymbolInfos);
            }

            public override DateTime? GetLastDate()
            {
                // An empty snapshot returns DateTime.MinValue here, not null.
                return snapshot.LatestDate;
            }
        }
    }
}

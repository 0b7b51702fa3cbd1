// Stand-in for the data servers the price data providers fetch from: the EREOD end-of-day data
// server (prices, templates, symbol lists and option packages), Yahoo! online's price
// download and the intraday quote feed, each a server of its own. The servers can't be had here, so this does their work on a folder of this machine.
// The folder is the server's address: a local path or a file:// address, or the address of the
// report servers' loopback listener (stubs/ReportServers), naming the folder it answers from. Any
// other address (another machine) can't be reached.
//
// Layout of the folder:
//   eod/<SYMBOL>.csv        daily bars, "Date,Open,High,Low,Close,Volume", dates yyyy-MM-dd
//   eod/symbols.csv         optional "Symbol,Name" lines naming the symbols
//   eod/earnings/<SYMBOL>.txt  earnings release times, one a line ("yyyy-MM-dd HH:mm", or a date)
//   yahoo/                  Yahoo! online's daily bars, laid out as eod/ (never the EREOD server's eod/)
//   intraday/               the intraday feed's bars, laid out as eod/; a quote is a symbol's last bar (never eod/'s)
//   templates/, symbollists/, pkga/   files the server hands out for download
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace JalveVel.DataServers
{
    /// <summary>Thrown when the server's address can't be reached.</summary>
    public class DataServerUnavailableException : Exception
    {
        public DataServerUnavailableException(string message) : base(message)
        {
        }
    }

    public class DataServer
    {
        public const string EodArea = "eod";
        public const string YahooArea = "yahoo";
        public const string IntradayArea = "intraday";
        public const string TemplatesArea = "templates";
        public const string SymbolListsArea = "symbollists";
        public const string PackageArea = "pkga";

        readonly string root;
        readonly string priceArea;

        public DataServer(string address, string priceArea = EodArea)
        {
            Address = address;
            root = ResolveLocalFolder(address);
            this.priceArea = priceArea;
        }

        public string Address { get; }

        /// <summary>The folder of this machine an address names; null for any other address.</summary>
        public static string ResolveLocalFolder(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return null;
            if (Uri.TryCreate(address, UriKind.Absolute, out Uri uri))
            {
                if (uri.IsFile && (string.IsNullOrEmpty(uri.Host) || uri.IsLoopback))
                    return uri.LocalPath;
                return uri.IsLoopback ? ReportServers.LocalReportServer.FolderAt(address) : null;
            }
            return Path.GetFullPath(address);
        }

        public bool IsReachable => root != null && Directory.Exists(root);

        string area(string name)
        {
            if (!IsReachable)
                throw new DataServerUnavailableException("The data server at " + Address + " can't be reached.");
            return Path.Combine(root, name);
        }

        /// <summary>
        /// The daily bars of a symbol from <paramref name="from"/> to <paramref name="to"/> as CSV
        /// text with a header line; only the header when the server has no such symbol.
        /// </summary>
        public string DownloadPrices(string symbol, DateTime from, DateTime to)
        {
            string folder = area(priceArea);
            List<string> lines = new List<string> { "Date,Open,High,Low,Close,Volume" };
            if (!isName(symbol))
                return lines[0] + "\n";
            string filename = Path.Combine(folder, symbol.Trim().ToUpperInvariant() + ".csv");
            if (!File.Exists(filename))
                filename = Directory.Exists(folder)
                    ? Directory.EnumerateFiles(folder, "*.csv").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), symbol.Trim(), StringComparison.OrdinalIgnoreCase))
                    : null;
            if (filename == null)
                return lines[0] + "\n";

            foreach (string line in File.ReadLines(filename).Skip(1))
            {
                string[] parts = line.Split(',');
                if (parts.Length < 5 || !DateTime.TryParseExact(parts[0].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                    continue;
                if (date >= from.Date && date <= to)
                    lines.Add(line.Trim());
            }
            return string.Join("\n", lines) + "\n";
        }

        /// <summary>The earnings release times of a symbol, one a line as the server holds them; empty when it has none.</summary>
        public string DownloadEarnings(string symbol)
        {
            string filename = Path.Combine(area(priceArea), "earnings", symbol.Trim().ToUpperInvariant() + ".txt");
            return isName(symbol) && File.Exists(filename) ? File.ReadAllText(filename) : "";
        }

        // A symbol is a name inside the server's area, never a path out of it.
        private static bool isName(string symbol) => Path.GetFileName(symbol.Trim()) == symbol.Trim();

        /// <summary>The symbols the server holds, with their names where it has them.</summary>
        public List<KeyValuePair<string, string>> ListSymbols()
        {
            string folder = area(priceArea);
            Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string namesFile = Path.Combine(folder, "symbols.csv");
            if (File.Exists(namesFile))
            {
                foreach (string line in File.ReadLines(namesFile))
                {
                    int comma = line.IndexOf(',');
                    if (comma > 0)
                        names[line.Substring(0, comma).Trim()] = line.Substring(comma + 1).Trim();
                }
            }
            if (!Directory.Exists(folder))
                return new List<KeyValuePair<string, string>>();
            return Directory.EnumerateFiles(folder, "*.csv")
                .Select(f => Path.GetFileNameWithoutExtension(f))
                .Where(s => !string.Equals(s, "symbols", StringComparison.OrdinalIgnoreCase))
                .OrderBy(s => s, StringComparer.OrdinalIgnoreCase)
                .Select(s => new KeyValuePair<string, string>(s, names.TryGetValue(s, out string n) ? n : null))
                .ToList();
        }

        /// <summary>The date of the latest bar the server holds; null when it holds none.</summary>
        public DateTime? GetLastDate()
        {
            string folder = area(priceArea);
            if (!Directory.Exists(folder))
                return null;
            DateTime? last = null;
            foreach (string filename in Directory.EnumerateFiles(folder, "*.csv"))
            {
                string lastLine = File.ReadLines(filename).LastOrDefault(l => !string.IsNullOrWhiteSpace(l));
                if (lastLine != null && DateTime.TryParseExact(lastLine.Split(',')[0].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)
                    && (last == null || d > last))
                    last = d;
            }
            return last;
        }

        /// <summary>
        /// The latest quote of a symbol as "Date,Open,High,Low,Close,Volume"; null when unknown.
        /// The intraday feed of the real server; here the last bar on file in the server's area.
        /// </summary>
        public string GetQuote(string symbol)
        {
            string csv = DownloadPrices(symbol, DateTime.MinValue, DateTime.MaxValue);
            string[] lines = csv.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return lines.Length > 1 ? lines[lines.Length - 1] : null;
        }

        /// <summary>When the files of an area last changed on the server; null for an empty area.</summary>
        public DateTime? GetAreaTimestamp(string areaName)
        {
            string folder = area(areaName);
            if (!Directory.Exists(folder))
                return null;
            DateTime? last = null;
            foreach (string f in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
            {
                DateTime t = File.GetLastWriteTimeUtc(f);
                if (last == null || t > last)
                    last = t;
            }
            return last;
        }

        /// <summary>The files of an area, as paths relative to it.</summary>
        public List<string> ListFiles(string areaName)
        {
            string folder = area(areaName);
            if (!Directory.Exists(folder))
                return new List<string>();
            return Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))
                .ToList();
        }

        /// <summary>The content of one file of an area.</summary>
        public byte[] Download(string areaName, string relativePath)
        {
            return File.ReadAllBytes(Path.Combine(area(areaName), relativePath));
        }
    }
}

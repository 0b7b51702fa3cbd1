using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// A source of daily price bars (price files, a MetaStock folder, a data server ...), set up
    /// by the user in the data providers dialog.
    /// </summary>
    public abstract class PriceDataProvider : ConfigurationDefinition
    {
        DataManagerBase dataManager;
        Dictionary<string, string> symbolNames;

        /// <summary>
        /// The name lists and settings refer to this provider by. Providers of a fixed source
        /// (PELRATRA, EREOD ...) have a fixed global name; the others go by their Name.
        /// </summary>
        public virtual string GlobalName => Name;

        /// <summary>
        /// The data manager serving this provider's bars to charts, scripts and reports.
        /// </summary>
        public DataManagerBase DataManager
        {
            get
            {
                if (dataManager == null)
                    dataManager = new DataManagerBase(this);
                return dataManager;
            }
        }

        /// <summary>
        /// True when this provider's source can be reached on this computer.
        /// </summary>
        public virtual bool IsAvailable()
        {
            return true;
        }

        public override bool IsSelectable()
        {
            return IsAvailable();
        }

        /// <summary>
        /// Gets the provider ready before the first read (reads its symbol names).
        /// </summary>
        public virtual void Initialize()
        {
            symbolNames = null;
        }

        /// <summary>
        /// The bars of the symbol dated from <paramref name="from"/> to <paramref name="to"/>,
        /// oldest first, keeping only the last <paramref name="limit"/> when it is positive. An
        /// unknown symbol gives an empty collection.
        /// </summary>
        public PriceDataCollection GetPrices(string symbol, DateTime from, DateTime to, int limit = -1)
        {
            PriceDataCollection all = ReadPrices(symbol, from, to) ?? new PriceDataCollection();

            PriceDataCollection result = new PriceDataCollection(all.Where(p => p.Date >= from && p.Date <= to).OrderBy(p => p.Date));
            if (limit > 0 && result.Count > limit)
                result.RemoveRange(0, result.Count - limit);
            result.Symbol = symbol;
            result.Name = all.Name ?? GetSymbolName(symbol);
            return result;
        }

        /// <summary>
        /// Reads the symbol's bars from the source; the range is a hint, GetPrices applies it.
        /// </summary>
        protected abstract PriceDataCollection ReadPrices(string symbol, DateTime from, DateTime to);

        /// <summary>
        /// Every symbol the source holds, with its name where the source has one.
        /// </summary>
        public virtual List<SymbolInfo> GetAllSymbols()
        {
            return new List<SymbolInfo>();
        }

        /// <summary>
        /// The symbol's name as GetAllSymbols gives it; null when unknown.
        /// </summary>
        public virtual string GetSymbolName(string symbol)
        {
            if (symbolNames == null)
            {
                Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (SymbolInfo info in GetAllSymbols())
                    names[info.Symbol] = info.Name;
                symbolNames = names;
            }
            return symbol != null && symbolNames.TryGetValue(symbol, out string name) ? name : null;
        }

        /// <summary>
        /// One "Date,Open,High,Low,Close[,Volume]" line of a data server's answer, date as
        /// yyyy-MM-dd; null when the line cannot be read.
        /// </summary>
        internal static PriceData ParseServerPriceLine(string line)
        {
            string[] parts = line.Split(',');
            if (parts.Length < 5
                || !DateTime.TryParseExact(parts[0].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                return null;
            double[] values = new double[5];
            for (int i = 1; i < parts.Length && i <= 5; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i - 1]))
                    return null;
            }
            return new PriceData { Date = date, Open = values[0], High = values[1], Low = values[2], Close = values[3], Volume = values[4] };
        }

        /// <summary>
        /// The bars of a data server's answer: CSV text with a header line and then
        /// "Date,Open,High,Low,Close,Volume" lines, dates as yyyy-MM-dd. Lines that cannot be read
        /// are skipped.
        /// </summary>
        protected static PriceDataCollection ParseServerPrices(string csv)
        {
            PriceDataCollection result = new PriceDataCollection();
            if (string.IsNullOrEmpty(csv))
                return result;
            foreach (string line in csv.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Skip(1))
            {
                PriceData bar = ParseServerPriceLine(line);
                if (bar != null)
                    result.Add(bar);
            }
            return result;
        }

        /// <summary>
        /// The date of the latest bar the source holds; null when unknown.
        /// </summary>
        public virtual DateTime? GetLastDate()
        {
            return null;
        }
    }
}

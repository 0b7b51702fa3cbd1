using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using JalveVel.Edge.DataProviders;
using Serilog;

namespace JalveVel.Edge.Scripting.DataProvider
{
    /// <summary>
    /// Hands out the bars of any symbol from one price data provider, within the chosen date
    /// range: as a BarSeries for reports and as an IDataProvider for scripts and charts. Scripts
    /// reach other symbols (FML(symbol, ...)) through the same manager.
    /// </summary>
    public class DataManagerBase : IDataManager
    {
        readonly ConcurrentDictionary<string, BarSeries> barSeriesCache = new ConcurrentDictionary<string, BarSeries>(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentDictionary<string, IDataProvider> dataProviderCache = new ConcurrentDictionary<string, IDataProvider>(StringComparer.OrdinalIgnoreCase);

        DateTime startTime = DateTime.MinValue;
        DateTime endTime = DateTime.MaxValue;
        int limit = -1;
        int futureBars;
        bool useReplayMode;
        DateTime replayModeDate;

        protected DataManagerBase()
        {
        }

        public DataManagerBase(PriceDataProvider priceDataProvider)
        {
            PriceDataProvider = priceDataProvider;
        }

        /// <summary>
        /// The provider the bars come from; null for managers that make their own bars.
        /// </summary>
        public PriceDataProvider PriceDataProvider { get; }

        /// <summary>
        /// The first date wanted; DateTime.MinValue for all history.
        /// </summary>
        public DateTime StartTime
        {
            get => startTime;
            set { if (startTime != value) { startTime = value; ClearCache(); } }
        }

        /// <summary>
        /// The last date wanted; DateTime.MaxValue for up to the latest bar.
        /// </summary>
        public DateTime EndTime
        {
            get => endTime;
            set { if (endTime != value) { endTime = value; ClearCache(); } }
        }

        /// <summary>
        /// The most bars kept, counted back from the last one; -1 or 0 for no limit.
        /// </summary>
        public int Limit
        {
            get => limit;
            set { if (limit != value) { limit = value; ClearCache(); } }
        }

        /// <summary>
        /// Empty bars added after the last bar (dated on the following weekdays, every value NaN)
        /// so that charts and scripts can draw into the future.
        /// </summary>
        public int FutureBars
        {
            get => futureBars;
            set { if (futureBars != value) { futureBars = value; dataProviderCache.Clear(); } }
        }

        /// <summary>
        /// In replay mode the bars stop at ReplayModeDate, as if that day were today.
        /// </summary>
        public bool UseReplayMode
        {
            get => useReplayMode;
            set { if (useReplayMode != value) { useReplayMode = value; ClearCache(); } }
        }

        public DateTime ReplayModeDate
        {
            get => replayModeDate;
            set { if (replayModeDate != value) { replayModeDate = value; ClearCache(); } }
        }

        public virtual bool SupportsReplayMode => true;

        /// <summary>
        /// Intraday bars fetched on demand; a symbol's bar newer than its last daily bar is added
        /// at the end (outside replay mode).
        /// </summary>
        public OnDemandData OnDemandData
        {
            get => onDemandData;
            set { onDemandData = value; ClearCache(); }
        }
        OnDemandData onDemandData;

        public bool IsUsingReplayMode()
        {
            return SupportsReplayMode && UseReplayMode && ReplayModeDate != default(DateTime);
        }

        /// <summary>
        /// When true, bar series once read are kept until the range changes or the cache is cleared.
        /// </summary>
        public bool IsBarSeriesCachingEnabled { get; set; } = true;

        /// <summary>
        /// When true, the IDataProviders handed to scripts are kept as well.
        /// </summary>
        public bool IsDataProviderCachingEnabled { get; set; } = true;

        /// <summary>
        /// The script data of a symbol; null when the symbol has no bars.
        /// </summary>
        public IDataProvider this[string symbol] => GetData(symbol);

        public void ClearCache()
        {
            barSeriesCache.Clear();
            dataProviderCache.Clear();
        }

        /// <summary>
        /// The bars of the symbol in the current range (replay date and limit applied); null when
        /// the provider has none.
        /// </summary>
        public virtual BarSeries GetBarSeries(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol) || PriceDataProvider == null)
                return null;

            if (IsBarSeriesCachingEnabled && barSeriesCache.TryGetValue(symbol, out BarSeries cached))
                return cached;

            BarSeries series = loadBarSeries(symbol);

            if (series != null && IsBarSeriesCachingEnabled)
                barSeriesCache[symbol] = series;
            return series;
        }

        BarSeries loadBarSeries(string symbol)
        {
            DateTime to = EndTime;
            if (IsUsingReplayMode() && ReplayModeDate < to)
                to = ReplayModeDate.Date.AddDays(1).AddTicks(-1);

            PriceDataCollection prices;
            try
            {
                prices = PriceDataProvider.GetPrices(symbol, StartTime, to, Limit);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Could not read prices of {Symbol} from {Provider}", symbol, PriceDataProvider.Name);
                return null;
            }

            if (prices == null || prices.Count == 0)
                return null;

            BarSeries series = prices.ToBarSeries();
            if (onDemandData != null && !IsUsingReplayMode() && onDemandData.OnDemandBars.TryGetValue(symbol, out PriceData today)
                && today.Date > series.Date[series.Count - 1] && today.Date <= EndTime)
                series.Add(today.Date, today.Open, today.High, today.Low, today.Close, today.Volume);
            series.Symbol = symbol;
            if (string.IsNullOrEmpty(series.Name))
                series.Name = PriceDataProvider.GetSymbolName(symbol);
            return series;
        }

        /// <summary>
        /// The bars of the symbol for a script or chart, with the symbol's code and name as string
        /// data; null when the symbol has no bars.
        /// </summary>
        public virtual IDataProvider GetData(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol))
                return null;

            if (IsDataProviderCachingEnabled && dataProviderCache.TryGetValue(symbol, out IDataProvider cached))
                return cached;

            BarSeries series = GetBarSeries(symbol);
            if (series == null)
                return null;

            CommonDataProvider data = CommonDataProvider.FromBarSeries(this, series, FutureBars);

            if (IsDataProviderCachingEnabled)
                dataProviderCache[symbol] = data;
            return data;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JalveVel.Core;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel
{
    /// <summary>
    /// What a symbol list says about itself besides its symbols.
    /// </summary>
    public class SymbolListMetadata
    {
        /// <summary>
        /// The global name of the provider the list's prices come from; empty for the default
        /// provider.
        /// </summary>
        public string PriceDataProviderGlobalName { get; set; }

        /// <summary>
        /// True when the user may cache (snapshot) the list's prices.
        /// </summary>
        public bool AllowDataUpdates { get; set; } = true;
    }

    /// <summary>
    /// A named list of symbols the user runs charts, scans and reports over, with the provider its
    /// prices come from. A list may keep a cached snapshot of its prices, and intraday bars fetched
    /// on demand.
    /// </summary>
    public abstract class SymbolList
    {
        protected List<SymbolInfo> symbols = new List<SymbolInfo>();
        Dictionary<string, SymbolInfo> lookup;

        public event EventHandler<SymbolUseChangedEventArgs> SymbolUseChanged;

        public SymbolListMetadata Metadata { get; } = new SymbolListMetadata();

        /// <summary>
        /// What identifies the list where it is kept: the file of a file list.
        /// </summary>
        public abstract string ListIdentifier { get; }

        public virtual string DisplayName => ListIdentifier;

        /// <summary>
        /// The category the list is shown under.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// The list's key among all lists: its category and name, as "Category/Name".
        /// </summary>
        public string CompositeKey => MakeCompositeKey(Category, DisplayName);

        public string NormalizedCompositeKey => NormalizeCompositeKey(CompositeKey);

        public static string MakeCompositeKey(string category, string name)
        {
            return (category ?? string.Empty) + "/" + (name ?? string.Empty);
        }

        /// <summary>
        /// A key as lookups compare it: trimmed, lower case, backslashes as slashes.
        /// </summary>
        public static string NormalizeCompositeKey(string key)
        {
            return key?.Trim().Replace('\\', '/').ToLowerInvariant();
        }

        /// <summary>
        /// True for the lists that come with the program or from the data server; they cannot be
        /// deleted or updated by the user.
        /// </summary>
        public virtual bool IsSystemList => false;

        public virtual bool CanChangeDataProvider => !IsSystemList;

        /// <summary>
        /// Where the list comes from, as the symbol list panel shows it.
        /// </summary>
        public abstract string SymbolListSourceDisplayName { get; }

        /// <summary>
        /// The list's symbols, in their order.
        /// </summary>
        public List<SymbolInfo> GetSymbols()
        {
            return symbols;
        }

        /// <summary>
        /// Replaces the list's symbols.
        /// </summary>
        public void SetSymbols(IEnumerable<SymbolInfo> newSymbols)
        {
            foreach (SymbolInfo s in symbols)
                s.PropertyChanged -= symbolPropertyChanged;
            symbols = newSymbols.Where(s => s != null && !string.IsNullOrWhiteSpace(s.Symbol))
                .GroupBy(s => s.Symbol.Trim(), StringComparer.OrdinalIgnoreCase)
                .Select(g => g.First())
                .ToList();
            foreach (SymbolInfo s in symbols)
            {
                s.Symbol = s.Symbol.Trim();
                s.PropertyChanged += symbolPropertyChanged;
            }
            lookup = null;
        }

        void symbolPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SymbolInfo.Use) && sender is SymbolInfo info)
                SymbolUseChanged?.Invoke(this, new SymbolUseChangedEventArgs { Symbol = info.Symbol, Use = info.Use });
        }

        /// <summary>
        /// The list's symbols by symbol, whatever the case.
        /// </summary>
        public Dictionary<string, SymbolInfo> SymbolInfoLookup
        {
            get
            {
                if (lookup == null)
                {
                    Dictionary<string, SymbolInfo> d = new Dictionary<string, SymbolInfo>(StringComparer.OrdinalIgnoreCase);
                    foreach (SymbolInfo s in symbols)
                        d[s.Symbol] = s;
                    lookup = d;
                }
                return lookup;
            }
        }

        /// <summary>
        /// Copies of the list's symbols for display, the names the list lacks filled in from its
        /// provider.
        /// </summary>
        public List<SymbolInfo> GetResolvedSymbolInfos()
        {
            PriceDataProvider provider = null;
            List<SymbolInfo> result = new List<SymbolInfo>();
            foreach (SymbolInfo s in symbols)
            {
                SymbolInfo clone = s.Clone();
                if (string.IsNullOrEmpty(clone.Name))
                {
                    try
                    {
                        provider = provider ?? GetPriceDataProvider();
                        clone.Name = provider?.GetSymbolName(clone.Symbol);
                    }
                    catch (Exception ex)
                    {
                        Log.Debug(ex, "Could not read the name of {Symbol}", clone.Symbol);
                    }
                }
                result.Add(clone);
            }
            return result;
        }

        /// <summary>
        /// The symbols in use (ticked), for a run.
        /// </summary>
        public RuntimeSymbols GetRuntimeSymbols()
        {
            return new RuntimeSymbols { RunList = new HashSet<string>(symbols.Where(s => s.Use).Select(s => s.Symbol), StringComparer.OrdinalIgnoreCase) };
        }

        /// <summary>
        /// The provider named by the list, or else the default provider.
        /// </summary>
        public PriceDataProvider GetPriceDataProvider()
        {
            string name = Metadata.PriceDataProviderGlobalName;
            return (string.IsNullOrWhiteSpace(name) ? null : Providers.GetDataProviderByGlobalName(name))
                   ?? Providers.Instance.GetDefaultProvider();
        }

        /// <summary>
        /// Where the list's bars come from: its cached snapshot when it has one, else its provider.
        /// Each caller gets a manager of its own, so the dates and bar limit it sets hold for it only.
        /// </summary>
        public DataManagerBase GetDataManager()
        {
            PriceDataProvider provider = CachedSnapshot?.DataManager.PriceDataProvider ?? GetPriceDataProvider();
            DataManagerBase manager = provider == null ? null : new DataManagerBase(provider);
            if (manager != null && OnDemandData != null)
                manager.OnDemandData = OnDemandData;
            if (manager != null)
                lock (handedOut)
                {
                    handedOut.RemoveAll(m => !m.TryGetTarget(out _));
                    handedOut.Add(new WeakReference<DataManagerBase>(manager));
                }
            return manager;
        }

        // The managers GetDataManager gave (a chart's, a report's) while they are in use: each takes the intraday bars too.
        readonly List<WeakReference<DataManagerBase>> handedOut = new List<WeakReference<DataManagerBase>>();

        #region Cache

        /// <summary>
        /// The snapshot file of the list's cached prices.
        /// </summary>
        public virtual string CacheFilename
        {
            get
            {
                string name = string.Join("_", NormalizedCompositeKey.Split(Path.GetInvalidFileNameChars().Concat(new[] { '/' }).ToArray(), StringSplitOptions.RemoveEmptyEntries));
                return Path.Combine(PathResolver.UserSnapshotsDir, name + SnapshotInfoProxy.Extension);
            }
        }

        /// <summary>
        /// The list's cached prices; null when they are not cached.
        /// </summary>
        public SnapshotInfoProxy CachedSnapshot => File.Exists(CacheFilename) ? new SnapshotInfoProxy(CacheFilename) : null;

        /// <summary>
        /// Reads the prices of every symbol from the provider into the list's snapshot.
        /// </summary>
        public Task UpdateCache()
        {
            SnapshotDefinition definition = new SnapshotDefinition
            {
                From = DateTime.MinValue,
                To = DateTime.MaxValue,
                SymbolInfos = symbols.Select(s => s.Clone()).ToList()
            };
            definition.SetDataProvider(GetPriceDataProvider());
            string filename = CacheFilename;
            return Task.Run(() => SnapshotCreationManager.Instance.CreateSnapshot(definition, filename, null));
        }

        public void DeleteCache()
        {
            if (File.Exists(CacheFilename))
                File.Delete(CacheFilename);
        }

        #endregion

        #region Intraday on demand

        public OnDemandData OnDemandData { get; private set; }

        public bool IsActiveOnDemand => OnDemandData != null;

        /// <summary>
        /// Fetches today's bar so far of every symbol from the intraday provider; charts and
        /// reports then show it after the last daily bar.
        /// </summary>
        public Task UpdateOnDemand()
        {
            return Task.Run(() =>
            {
                OnDemandData data = new OnDemandData();
                IntradayDataProvider provider = IntradayDataProviders.Instance.DefaultProvider;
                foreach (SymbolInfo s in symbols.ToList())
                {
                    PriceData bar = provider.GetQuote(s.Symbol);
                    if (bar != null)
                        data.OnDemandBars[s.Symbol] = bar;
                }
                data.DateAndTimeUpdated = DateTime.Now;
                OnDemandData = data;
                giveOnDemandData(data);
                IntradayDataProviders.Instance.OnDataUpdated();
            });
        }

        public void DeactivateOnDemand()
        {
            if (OnDemandData == null)
                return;
            OnDemandData = null;
            giveOnDemandData(null);
            IntradayDataProviders.Instance.OnDataUpdated();
        }

        // The list's data manager and those it handed out take the intraday bars (none: null).
        void giveOnDemandData(OnDemandData data)
        {
            DataManagerBase manager = CachedSnapshot?.DataManager ?? GetPriceDataProvider()?.DataManager;
            if (manager != null)
                manager.OnDemandData = data;
            lock (handedOut)
                foreach (WeakReference<DataManagerBase> m in handedOut)
                    if (m.TryGetTarget(out DataManagerBase given))
                        given.OnDemandData = data;
        }

        #endregion

        /// <summary>
        /// Keeps the list where it belongs.
        /// </summary>
        public abstract void Save();

        /// <summary>
        /// Removes the list and its cached prices.
        /// </summary>
        public abstract void Delete();

        public override string ToString()
        {
            return DisplayName;
        }
    }
}

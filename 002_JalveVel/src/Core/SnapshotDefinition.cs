using System;
using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Core
{
    /// <summary>
    /// What a snapshot is to hold: which symbols, from which provider, over which dates, and the
    /// file name the user knows it by.
    /// </summary>
    public class SnapshotDefinition
    {
        PriceDataProvider dataProvider;

        public List<SymbolInfo> SymbolInfos { get; set; } = new List<SymbolInfo>();
        public DateTime From { get; set; } = DateTime.MinValue;
        public DateTime To { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// When true the snapshot holds the last MostRecentYears years up to today instead of
        /// From to To.
        /// </summary>
        public bool UseMostRecentYears { get; set; }
        public int MostRecentYears { get; set; }

        /// <summary>
        /// The global name of the provider; used when no provider was set.
        /// </summary>
        public string PriceDataProviderName { get; set; }

        public string SnapshotUserFilename { get; set; }

        /// <summary>
        /// Reads from this provider, even one the user has not set up.
        /// </summary>
        public void SetDataProvider(PriceDataProvider provider)
        {
            dataProvider = provider;
            PriceDataProviderName = provider?.GlobalName;
        }

        public PriceDataProvider GetDataProvider()
        {
            return dataProvider ?? Providers.GetDataProviderByGlobalName(PriceDataProviderName) ?? Providers.Instance.GetDefaultProvider();
        }

        public DateTime EffectiveFrom => UseMostRecentYears ? DateTime.Today.AddYears(-MostRecentYears) : From;
        public DateTime EffectiveTo => UseMostRecentYears ? DateTime.MaxValue : To;
    }
}

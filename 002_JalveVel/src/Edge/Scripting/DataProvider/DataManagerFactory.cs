using System;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Edge.Scripting.DataProvider
{
    /// <summary>
    /// Finds the data manager of a provider by the provider's name, and the name back from a
    /// manager, for the pickers that show providers by name.
    /// </summary>
    public sealed class DataManagerFactory
    {
        static readonly DataManagerFactory instance = new DataManagerFactory();

        DataManagerFactory()
        {
        }

        public static DataManagerFactory Instance => instance;

        /// <summary>
        /// The workbook view the reports run in, for providers that look symbols up in it.
        /// </summary>
        public object WorkbookView { get; set; }

        /// <summary>
        /// The manager of the provider with that name; the default provider's for an empty name or
        /// "Default"; null when there is no such provider.
        /// </summary>
        public DataManagerBase GetDataManagerForDataProviderName(string dataProviderName)
        {
            PriceDataProvider provider = string.IsNullOrWhiteSpace(dataProviderName)
                ? Providers.Instance.GetDefaultProvider()
                : Providers.GetDataProviderByGlobalName(dataProviderName);
            return provider?.DataManager;
        }

        /// <summary>
        /// The name of the provider behind the manager; null for a manager of no provider.
        /// </summary>
        public string GetDataProviderNameForDataManager(DataManagerBase dataManager)
        {
            return dataManager?.PriceDataProvider?.Name;
        }

        /// <summary>
        /// Forgets every bar read so far, so the next reads go to the providers again.
        /// </summary>
        public void ClearCache()
        {
            foreach (PriceDataProvider provider in Providers.Instance.GetAllProviders())
                provider.DataManager.ClearCache();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JalveVel.Core;
using JalveVel.Edge.Scripting.DataProvider;
using Serilog;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// The data providers the user has set up (saved in the application state folder), the one
    /// marked default, and the providers of fixed sources reached by their global names.
    /// </summary>
    public sealed class Providers
    {
        public const string DefaultProviderName = "Default";

        static Providers instance;
        static readonly object sync = new object();
        static string configurationFilename;

        readonly List<PriceDataProvider> definitions = new List<PriceDataProvider>();
        readonly Dictionary<string, PriceDataProvider> fixedProviders = new Dictionary<string, PriceDataProvider>(StringComparer.OrdinalIgnoreCase);

        Providers()
        {
            Load();
        }

        public static Providers Instance
        {
            get
            {
                lock (sync)
                {
                    if (instance == null)
                        instance = new Providers();
                    return instance;
                }
            }
        }

        /// <summary>
        /// The file the provider definitions are kept in.
        /// </summary>
        public static string ConfigurationFilename
        {
            get => configurationFilename ?? Path.Combine(PathResolver.ApplicationConfigDir, "DataProviders.xml");
            set
            {
                lock (sync)
                {
                    configurationFilename = value;
                    instance = null;
                }
            }
        }

        /// <summary>
        /// The user's providers, in the order they were set up.
        /// </summary>
        public List<PriceDataProvider> Definitions => definitions;

        /// <summary>
        /// The provider marked default, or else the first one that can be used; null when none can.
        /// </summary>
        public PriceDataProvider GetDefaultProvider()
        {
            return definitions.FirstOrDefault(p => p.IsDefault && p.IsSelectable())
                   ?? definitions.FirstOrDefault(p => p.IsSelectable());
        }

        /// <summary>
        /// The provider of that global name (or name), whatever its case: one the user set up, or
        /// else a provider of a fixed source (PELRATRA, EREOD, Yahoo, Norgate). "Default" gives the
        /// default provider. Null when nothing matches.
        /// </summary>
        public static PriceDataProvider GetDataProviderByGlobalName(string globalName)
        {
            if (string.IsNullOrWhiteSpace(globalName))
                return null;
            Providers providers = Instance;
            if (string.Equals(globalName, DefaultProviderName, StringComparison.OrdinalIgnoreCase))
                return providers.GetDefaultProvider();

            PriceDataProvider found = providers.definitions.FirstOrDefault(p => string.Equals(p.GlobalName, globalName, StringComparison.OrdinalIgnoreCase))
                                      ?? providers.definitions.FirstOrDefault(p => string.Equals(p.Name, globalName, StringComparison.OrdinalIgnoreCase));
            if (found != null)
                return found;

            lock (providers.fixedProviders)
            {
                if (!providers.fixedProviders.TryGetValue(globalName, out found))
                {
                    found = createFixedProvider(globalName);
                    if (found != null)
                        providers.fixedProviders[globalName] = found;
                }
            }
            return found;
        }

        static PriceDataProvider createFixedProvider(string globalName)
        {
            PriceDataProvider[] candidates =
            {
                new EREODPriceDataProvider(), new PELRATRAPriceDataProvider(), new YahooPriceDataProvider(), new NorgatePriceDataProvider()
            };
            return candidates.FirstOrDefault(p => string.Equals(p.GlobalName, globalName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The user's providers and the fixed-source providers reached so far.
        /// </summary>
        public List<PriceDataProvider> GetAllProviders()
        {
            lock (fixedProviders)
                return definitions.Concat(fixedProviders.Values).ToList();
        }

        /// <summary>
        /// The user's providers that can be used on this computer.
        /// </summary>
        public static List<PriceDataProvider> GetSelectableProviders()
        {
            return Instance.definitions.Where(p => p.IsSelectable()).ToList();
        }

        /// <summary>
        /// Reads the saved providers; without a saved file the user gets a price files provider
        /// (the "Price Data" folder of the documents root, the default) and the EREOD data server.
        /// </summary>
        public void Load()
        {
            definitions.Clear();
            string filename = ConfigurationFilename;
            if (File.Exists(filename))
            {
                try
                {
                    foreach (XElement element in XDocument.Load(filename).Root.Elements("Definition"))
                    {
                        if (ConfigurationDefinition.FromXml(element) is PriceDataProvider provider)
                            definitions.Add(provider);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Could not read the data providers from {Filename}", filename);
                    definitions.Clear();
                }
            }

            definitions.AddRange(GetDefaultDefinitions());
        }

        public static List<PriceDataProvider> GetDefaultDefinitions()
        {
            return new List<PriceDataProvider>
            {
                new ASCIIFilesPriceDataProvider
                {
                    Name = "Price Files",
                    Description = "Comma-separated price files, one a symbol",
                    RootFolder = Path.Combine(PathResolver.UserDocumentsRoot, "Price Data"),
                    IsDefault = true
                },
                new EREODPriceDataProvider { Description = "End of day data from the data server" }
            };
        }

        /// <summary>
        /// Keeps these providers as the user's providers and saves them.
        /// </summary>
        public void Save(IEnumerable<PriceDataProvider> providers)
        {
            List<PriceDataProvider> list = providers.ToList();
            definitions.Clear();
            definitions.AddRange(list);
            DataManagerFactory.Instance.ClearCache();

            string filename = ConfigurationFilename;
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            new XDocument(new XElement("DataProviders", list.Select(p => p.ToXml()))).Save(filename);
        }

        /// <summary>
        /// Drops the saved providers and goes back to the initial ones.
        /// </summary>
        public void Reset()
        {
            if (File.Exists(ConfigurationFilename))
                File.Delete(ConfigurationFilename);
            Load();
            DataManagerFactory.Instance.ClearCache();
        }
    }
}

/*
 * Fits the shared provider-definitions dialog to the intraday providers. The base class calls
 * these overrides to create, load, save and reset the list, and every entry is edited in a
 * DataProviderView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveVel.Controls;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Business
{
    /// <summary>
    /// Runs the intraday data providers dialog over the intraday providers.
    /// </summary>
    internal class IntradayProviderViewManager : ProviderViewManager
    {
        public IntradayProviderViewManager(DefinitionsManagementForm mainDialog) : base(mainDialog)
        {
            mainDialog.DefinitionsTitle = "Intraday Data Providers";
        }

        protected override ConfigurationDefinition getNewConfigurationItem()
        {
            return new IntradayDataProvider { Name = "Intraday" };
        }

        protected override List<ConfigurationDefinition> loadDefinitions()
        {
            // Each provider is round-tripped through its XML; when FromXml yields null, the live
            // provider itself is listed.
            return IntradayDataProviders.Instance.Definitions
                .Select(p => ConfigurationDefinition.FromXml(p.ToXml()) ?? p)
                .ToList();
        }

        protected override void saveDefinitions(List<ConfigurationDefinition> definitions)
        {
            // Only entries that are IntradayDataProvider are saved; any other definition type is
            // dropped.
            IntradayDataProviders.Instance.Save(definitions.OfType<IntradayDataProvider>());
        }

        protected override void resetDefinitions()
        {
            // Reset replaces the whole saved list with a single default provider.
            IntradayDataProviders.Instance.Save(new[] { new IntradayDataProvider { IsDefault = true } });
        }

        protected override Type viewTypeFor(ConfigurationDefinition definition)
        {
            return typeof(DataProviderView);
        }
    }
}

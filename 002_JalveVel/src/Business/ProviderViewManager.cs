/*
 * Supplies the ConfigurationViewManager hooks for price data providers, working against
 * Providers.Instance. Definitions are loaded as XML round-trip copies, new ones come from
 * NewDataProviderDialog, and saving hands back only the PriceDataProvider entries. The editing
 * view follows the selected definition's provider kind and is rebuilt only when that kind changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Controls;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Business
{
    /// <summary>
    /// Runs the data providers dialog: lists the user's providers (copies, so Cancel changes
    /// nothing), shows each in its own view, adds new ones through the new provider dialog and
    /// saves them all on OK.
    /// </summary>
    internal class ProviderViewManager : ConfigurationViewManager
    {
        public ProviderViewManager(DefinitionsManagementForm mainDialog) : base(mainDialog)
        {
            mainDialog.DefinitionsTitle = "Data Providers";
        }

        protected override ConfigurationDefinition getNewConfigurationItem()
        {
            using (NewDataProviderDialog dialog = new NewDataProviderDialog())
            {
                // Shown modally over the main dialog; any result other than OK, such as Cancel,
                // yields null.
                if (dialog.ShowDialog(mainDialog) == DialogResult.OK)
                    return dialog.SelectedDefinition;
            }
            return null;
        }

        protected override List<ConfigurationDefinition> loadDefinitions()
        {
            // When the XML does not read back, the live provider itself is listed, uncopied.
            return Providers.Instance.Definitions
                .Select(p => ConfigurationDefinition.FromXml(p.ToXml()) ?? p)
                .ToList();
        }

        protected override void saveDefinitions(List<ConfigurationDefinition> definitions)
        {
            // OfType drops nulls and any entry that is not a PriceDataProvider.
            Providers.Instance.Save(definitions.OfType<PriceDataProvider>());
        }

        protected override void resetDefinitions()
        {
            Providers.Instance.Reset();
        }

        /// <summary>
        /// The view of the definition's kind of provider, made when the kind changes.
        /// </summary>
        protected virtual Type viewTypeFor(ConfigurationDefinition definition)
        {
            // Tested in order, first match wins; any other provider gets the general
            // DataProviderView.
            if (definition is ASCIIFilesPriceDataProvider)
                return typeof(ASCIIFilesDataProviderView);
            if (definition is PELRATRAPriceDataProvider)
                return typeof(PELRATRADataProviderView);
            if (definition is MetaStockPriceDataProvider)
                return typeof(MetaStockDataProviderView);
            return typeof(DataProviderView);
        }

        protected override void ensureCorrectView(ConfigurationDefinition definition)
        {
            Type viewType = viewTypeFor(definition);
            // Same view type: the existing view is kept rather than rebuilt.
            if (currentView != null && currentView.GetType() == viewType)
                return;

            if (currentView != null)
            {
                controlContainer?.Controls.Remove(currentView);
                // Removed before disposal so the container never holds a disposed control.
                currentView.Dispose();
            }
            currentView = (ConfigurationView)Activator.CreateInstance(viewType);
            currentView.Dock = DockStyle.Fill;
            controlContainer?.Controls.Add(currentView);
        }
    }
}

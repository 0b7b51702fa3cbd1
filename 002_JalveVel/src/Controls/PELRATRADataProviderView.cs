/*
 * Shows a read-only panel for a PELRATRAPriceDataProvider definition: CopyDefinitionToControls
 * fills the status, location and database-version boxes, CopyControlsToDefinition writes nothing
 * back, and the More Info button hands off to the window manager.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls
{
    sealed partial class PELRATRADataProviderView : DataProviderView
    {
        public PELRATRADataProviderView()
        {
            InitializeComponent();

            textEditDescription.Text = "Connects to PELRATRA data";
        }

        protected override void CopyControlsToDefinition(ConfigurationDefinition definition)
        {
            // The cast throws if the definition is not an PELRATRAPriceDataProvider; no control values
            // are copied back.
            _ = (PELRATRAPriceDataProvider)definition;
        }

        protected override void CopyDefinitionToControls(ConfigurationDefinition definition)
        {
            // If the definition is another type, the as-cast yields null and the controls keep
            // their previous text.
            var provider = definition as PELRATRAPriceDataProvider;
            if (provider != null)
            {
                // A database filename means installed, even without a data directory; a directory
                // alone means found but missing its database; neither means not detected.
                if (!string.IsNullOrEmpty(provider.StockDbFilename))
                    textEditStatus.Text = "Installed";
                else if (!string.IsNullOrEmpty(provider.DataDir))
                    textEditStatus.Text = "PELRATRA found, but its price database is missing - see Location below";
                else
                    textEditStatus.Text = "Not detected on this Windows account (visit highgrowthstock.com)";

                textEditDataLocation.Text = !string.IsNullOrEmpty(provider.DataDir) ? provider.DataDir : "(no PELRATRA installation registered for this Windows account)";
                // The version text is taken from the provider each time a definition is shown.
                textEditDbVersion.Text = provider.getDBVersion();
            }
        }

        private void btnMoreInfo_Click(object sender, EventArgs e)
        {
            WindowManager.Instance.ExecuteViewPELRATRADataMoreInfoCommand();
        }
    }
}

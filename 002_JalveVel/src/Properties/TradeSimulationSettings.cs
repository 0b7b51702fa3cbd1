using System.Configuration;

namespace JalveVel.Properties
{
    /// <summary>
    /// The Trade Simulation page's settings, kept between sessions.
    /// </summary>
    [SettingsProvider(typeof(StateFolderSettingsProvider))]
    internal sealed class TradeSimulationSettings : ApplicationSettingsBase
    {
        private static readonly TradeSimulationSettings defaultInstance = (TradeSimulationSettings)Synchronized(new TradeSimulationSettings());

        public static TradeSimulationSettings Default => defaultInstance;

        /// <summary>
        /// The settings of the last simulation set up on the page; null until one is saved.
        /// </summary>
        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public JalveVel.Reports.TradeSimulationSettings TradeSimulationSettingsObject
        {
            get { return (JalveVel.Reports.TradeSimulationSettings)this[nameof(TradeSimulationSettingsObject)]; }
            set { this[nameof(TradeSimulationSettingsObject)] = value; }
        }
    }
}

/*
 * Holds the program's general user settings as values stored through StateFolderSettingsProvider.
 * Each property is a typed view of the base indexer, keyed by its own name. While no value is
 * stored, a property returns its DefaultSettingValue string converted to the property's type.
 * Callers share the synchronized Default instance, and a change persists only when Save is called
 * on it.
 */
using System.Configuration;

namespace JalveVel.Properties
{
    /// <summary>
    /// The program's general user settings.
    /// </summary>
    [SettingsProvider(typeof(StateFolderSettingsProvider))]
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized serializes access from several threads. Every caller shares this single
        /// instance, so a value set in one place is seen everywhere at once.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>
        /// Whether intraday data is on (Enable Intraday on the main window's ribbon).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EnableIntraday
        {
            // The default string "False" is converted to the bool false until a value is stored.
            get { return (bool)this[nameof(EnableIntraday)]; }
            set { this[nameof(EnableIntraday)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FirstRunDataSetupComplete
        {
            // Starts False, so a new user profile reads the first-run data setup as not yet done.
            get { return (bool)this[nameof(FirstRunDataSetupComplete)]; }
            set { this[nameof(FirstRunDataSetupComplete)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string GlobalPriceFilter
        {
            // The filter text is stored apart from UseGlobalPriceFilter, so turning the filter off
            // keeps its text for later.
            get { return (string)this[nameof(GlobalPriceFilter)]; }
            set { this[nameof(GlobalPriceFilter)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string GlobalVolumeFilter
        {
            // This works like the price filter: the text is kept separately from
            // UseGlobalVolumeFilter.
            get { return (string)this[nameof(GlobalVolumeFilter)]; }
            set { this[nameof(GlobalVolumeFilter)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastReportDirectory
        {
            // This is an empty string, not null, until a directory is stored.
            get { return (string)this[nameof(LastReportDirectory)]; }
            set { this[nameof(LastReportDirectory)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedCustomDateTitle
        {
            get { return (string)this[nameof(LastUsedCustomDateTitle)]; }
            set { this[nameof(LastUsedCustomDateTitle)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedIndexConstituentIndexName
        {
            get { return (string)this[nameof(LastUsedIndexConstituentIndexName)]; }
            set { this[nameof(LastUsedIndexConstituentIndexName)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedSymbolList
        {
            // All the last-used values start as empty strings.
            get { return (string)this[nameof(LastUsedSymbolList)]; }
            set { this[nameof(LastUsedSymbolList)] = value; }
        }

        /// <summary>
        /// The name of a JalveVel.Core.LogLevel.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Information")]
        public string LogLevel
        {
            // The level is stored as text, so the value read back is whatever name was last
            // written. The default is Information.
            get { return (string)this[nameof(LogLevel)]; }
            set { this[nameof(LogLevel)] = value; }
        }

        /// <summary>
        /// The name of a DevExpress TabHeaderLocation.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string ReportsViewerTabLocation
        {
            // The location is stored as text and read back by its name, in the same way as
            // TabLocation.
            get { return (string)this[nameof(ReportsViewerTabLocation)]; }
            set { this[nameof(ReportsViewerTabLocation)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowReportAfterRun
        {
            get { return (bool)this[nameof(ShowReportAfterRun)]; }
            set { this[nameof(ShowReportAfterRun)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowReportAfterRunTradeSimulation
        {
            // Trade simulation runs have their own switch, so they can show or skip the report
            // apart from other runs.
            get { return (bool)this[nameof(ShowReportAfterRunTradeSimulation)]; }
            set { this[nameof(ShowReportAfterRunTradeSimulation)] = value; }
        }

        /// <summary>
        /// The name of a DevExpress TabHeaderLocation.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Top")]
        public string TabLocation
        {
            get { return (string)this[nameof(TabLocation)]; }
            set { this[nameof(TabLocation)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseGlobalPriceFilter
        {
            // Defaults to False, so the stored price filter text is not applied until this is
            // turned on.
            get { return (bool)this[nameof(UseGlobalPriceFilter)]; }
            set { this[nameof(UseGlobalPriceFilter)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseGlobalVolumeFilter
        {
            get { return (bool)this[nameof(UseGlobalVolumeFilter)]; }
            set { this[nameof(UseGlobalVolumeFilter)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseStanaloneReportsViewer
        {
            get { return (bool)this[nameof(UseStanaloneReportsViewer)]; }
            set { this[nameof(UseStanaloneReportsViewer)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseStandaloneChartViewer
        {
            // Both standalone viewer switches default to False.
            get { return (bool)this[nameof(UseStandaloneChartViewer)]; }
            set { this[nameof(UseStandaloneChartViewer)] = value; }
        }
    }
}

/*
 * Holds the chart settings as user-scoped values stored through StateFolderSettingsProvider. Every
 * property reads and writes the base indexer under its own name, so that name is also the stored
 * key. While no value is stored, a property returns the string in its DefaultSettingValue
 * converted to the property's type. All callers share the one synchronized Default instance.
 */
using System.Configuration;

namespace JalveVel.Properties
{
    /// <summary>
    /// Security chart settings.
    /// </summary>
    [SettingsProvider(typeof(StateFolderSettingsProvider))]
    internal sealed class SeriesChartSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized. Every
        /// caller goes through this one shared instance.
        /// </summary>
        private static readonly SeriesChartSettings defaultInstance = (SeriesChartSettings)Synchronized(new SeriesChartSettings());

        public static SeriesChartSettings Default => defaultInstance;

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ChartSkinName
        {
            // The key is taken from the property name, so renaming a property stops it from
            // reading any value stored under the old name.
            get { return (string)this[nameof(ChartSkinName)]; }
            set { this[nameof(ChartSkinName)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DefaultChartLayout
        {
            get { return (string)this[nameof(DefaultChartLayout)]; }
            set { this[nameof(DefaultChartLayout)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("SPY")]
        public string DefaultChartSymbol
        {
            get { return (string)this[nameof(DefaultChartSymbol)]; }
            set { this[nameof(DefaultChartSymbol)] = value; }
        }

        /// <summary>
        /// The width of script lines that set none.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DefaultLineWidth
        {
            // The default string "1" is converted to the int 1 when no width has been stored.
            get { return (int)this[nameof(DefaultLineWidth)]; }
            set { this[nameof(DefaultLineWidth)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportsViewerChartVisible
        {
            // Defaults to True, so the reports viewer shows its chart until a user turns it off
            // and the change is saved.
            get { return (bool)this[nameof(ReportsViewerChartVisible)]; }
            set { this[nameof(ReportsViewerChartVisible)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("600")]
        public int ReportsViewerChartWidth
        {
            get { return (int)this[nameof(ReportsViewerChartWidth)]; }
            set { this[nameof(ReportsViewerChartWidth)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowConfigControls
        {
            get { return (bool)this[nameof(ShowConfigControls)]; }
            set { this[nameof(ShowConfigControls)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowMultiMenu
        {
            get { return (bool)this[nameof(ShowMultiMenu)]; }
            set { this[nameof(ShowMultiMenu)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseLogScale
        {
            // Defaults to False, so charts start on a linear scale.
            get { return (bool)this[nameof(UseLogScale)]; }
            set { this[nameof(UseLogScale)] = value; }
        }
    }
}

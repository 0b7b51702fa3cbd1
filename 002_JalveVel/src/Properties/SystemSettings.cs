using System.Configuration;

namespace JalveVel.Properties
{
    /// <summary>
    /// Display and script library settings.
    /// </summary>
    [SettingsProvider(typeof(StateFolderSettingsProvider))]
    internal sealed class SystemSettings : ApplicationSettingsBase
    {
        private static readonly SystemSettings defaultInstance = (SystemSettings)Synchronized(new SystemSettings());

        public static SystemSettings Default => defaultInstance;

        /// <summary>
        /// The DPI mode chosen in the system settings (DpiUnaware, SystemAware or PerMonitorV2); it applies after a restart.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("SystemAware")]
        public string DPIMode
        {
            get { return (string)this[nameof(DPIMode)]; }
            set { this[nameof(DPIMode)] = value; }
        }

        /// <summary>
        /// The favourite scripts of the script library, as a JSON list of names.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ScriptFavoriteScripts
        {
            get { return (string)this[nameof(ScriptFavoriteScripts)]; }
            set { this[nameof(ScriptFavoriteScripts)] = value; }
        }

        /// <summary>
        /// The name of the script library's sort mode.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ScriptLibrarySortBy
        {
            get { return (string)this[nameof(ScriptLibrarySortBy)]; }
            set { this[nameof(ScriptLibrarySortBy)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseCompactUI
        {
            get { return (bool)this[nameof(UseCompactUI)]; }
            set { this[nameof(UseCompactUI)] = value; }
        }
    }
}

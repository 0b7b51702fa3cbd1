using System.Configuration;

namespace JalveVel.Properties
{
    /// <summary>
    /// The user's named date ranges.
    /// </summary>
    [SettingsProvider(typeof(StateFolderSettingsProvider))]
    internal sealed class PredefinedDatesSettings : ApplicationSettingsBase
    {
        private static readonly PredefinedDatesSettings defaultInstance = (PredefinedDatesSettings)Synchronized(new PredefinedDatesSettings());

        public static PredefinedDatesSettings Default => defaultInstance;

        /// <summary>
        /// The named date ranges as DataTable XML (Title, Description, From, To ...).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string PredefinedDates
        {
            get { return (string)this[nameof(PredefinedDates)]; }
            set { this[nameof(PredefinedDates)] = value; }
        }
    }
}

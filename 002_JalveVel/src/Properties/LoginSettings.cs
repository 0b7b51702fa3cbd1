using System.Configuration;

namespace JalveVel.Properties
{
    /// <summary>
    /// Licence agreement, sign-in preference and licence server settings.
    /// </summary>
    [SettingsProvider(typeof(StateFolderSettingsProvider))]
    internal sealed class LoginSettings : ApplicationSettingsBase
    {
        private static readonly LoginSettings defaultInstance = (LoginSettings)Synchronized(new LoginSettings());

        public static LoginSettings Default => defaultInstance;

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EULAAccepted
        {
            get { return (bool)this[nameof(EULAAccepted)]; }
            set { this[nameof(EULAAccepted)] = value; }
        }

        /// <summary>
        /// How the user signs in: one of the Licenser.AuthenticationPreference* values, or empty
        /// before the first choice.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AuthenticationPreference
        {
            get { return (string)this[nameof(AuthenticationPreference)]; }
            set { this[nameof(AuthenticationPreference)] = value; }
        }

        /// <summary>
        /// The last subscriber user name, shown again in the login form.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Username
        {
            get { return (string)this[nameof(Username)]; }
            set { this[nameof(Username)] = value; }
        }

        /// <summary>
        /// The session token of the last subscriber login, resumed at the next start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SessionToken
        {
            get { return (string)this[nameof(SessionToken)]; }
            set { this[nameof(SessionToken)] = value; }
        }

        /// <summary>
        /// The licence and sign-in server. It points at this machine, where the stand-in in
        /// stubs/LicenseServer answers.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://localhost/")]
        public string LicenseServerAddress
        {
            get { return (string)this[nameof(LicenseServerAddress)]; }
        }
    }
}

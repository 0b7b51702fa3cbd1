using System;
using System.Security.Cryptography;
using System.Text;
using JalveVel.Properties;

namespace JalveVel.Licensing
{
    /// <summary>
    /// The licence state of this run and the rules that follow from it: which sign-in the user
    /// prefers, whether a full serial key is activated on this machine, and what the licence in
    /// force allows (premium data, report templates, AI features).
    /// </summary>
    public static class Licenser
    {
        public const string AuthenticationPreferenceStartupChoice = "StartupChoice";
        public const string AuthenticationPreferenceLoginDialog = "LoginDialog";
        public const string AuthenticationPreferenceSerialKey = "SerialKey";

        private static string machineSid;

        /// <summary>
        /// The licence in force, or null before a serial key or subscriber login has been verified.
        /// </summary>
        public static License License { get; set; }

        /// <summary>
        /// Shows the dialog that tells the user a subscription is needed; registered by
        /// LicenseScreens.RegisterWithLicenser.
        /// </summary>
        public static Action SubscriptionRequiredDialogHandler { get; set; }

        /// <summary>
        /// The update channel saved in the subscriber's profile ("stable" or "beta"), or null.
        /// </summary>
        public static string UpdateChannelPreference { get; internal set; }

        public static bool IsAuthenticationPreferenceStartupChoice()
        {
            return string.Equals(LoginSettings.Default.AuthenticationPreference, AuthenticationPreferenceStartupChoice, StringComparison.Ordinal);
        }

        public static bool IsAuthenticationPreferenceLoginDialog()
        {
            return string.Equals(LoginSettings.Default.AuthenticationPreference, AuthenticationPreferenceLoginDialog, StringComparison.Ordinal);
        }

        /// <summary>
        /// True when a full serial key is activated on this machine and its activation record
        /// verifies.
        /// </summary>
        public static bool HasFullSerialKeyLicense()
        {
            return SerialKeyLicensing.Instance.HasVerifiedActivation();
        }

        public static bool HasActiveSubscription => License?.HasActiveSubscription ?? false;

        public static bool AllowFetchPremiumData => HasActiveSubscription;

        public static bool IsSubscriberSession => SubscriberSession.IsActive;

        /// <summary>
        /// A running subscription allows every template; a permanent licence allows the templates
        /// up to the version it covers; nothing else allows any.
        /// </summary>
        public static bool AllowRunExcelTask(Version minRequiredTemplateLicense)
        {
            if (License == null)
                return false;
            if (License.HasActiveSubscription)
                return true;
            if (!License.HasPermanentLicense)
                return false;
            return minRequiredTemplateLicense == null
                   || (License.LicensedVersion != null && License.LicensedVersion >= minRequiredTemplateLicense);
        }

        public static void ShowSubscriptionRequiredDialog()
        {
            SubscriptionRequiredDialogHandler?.Invoke();
        }

        public static string TextNotSubscribedDownloadData =>
            "Your license does not include a data subscription, so premium data can't be downloaded. Subscribe to JalveVel PRO to download it.";

        public static string TextLicensedTo => License?.LicensedTo ?? string.Empty;

        public static string TextUsername => SubscriberSession.Username ?? string.Empty;

        /// <summary>
        /// An identifier of this machine sent with activations and logins; null when it can't be
        /// worked out.
        /// </summary>
        public static string MachineSid
        {
            get
            {
                if (machineSid == null)
                {
                    try
                    {
                        using (SHA256 sha = SHA256.Create())
                        {
                            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserDomainName));
                            machineSid = BitConverter.ToString(hash, 0, 16).Replace("-", "");
                        }
                    }
                    catch (Exception exc)
                    {
                        Serilog.Log.Warning(exc, "Machine id unavailable");
                    }
                }
                return machineSid;
            }
        }

        /// <summary>
        /// Ends the subscriber session, drops the licence in force and makes the next start show
        /// the startup screen. A serial key stays activated on the machine.
        /// </summary>
        public static void Logout()
        {
            SubscriberSession.End();
            License = null;
            UpdateChannelPreference = null;

            LoginSettings.Default.Reload();
            LoginSettings.Default.AuthenticationPreference = AuthenticationPreferenceStartupChoice;
            LoginSettings.Default.Save();
        }

        public static string GetVersionButtonCaption()
        {
            if (License is LicenseSubscriptionTrial trial)
                return "Trial: " + trial.TrialDaysRemaining + " days left";
            if (License != null && !License.HasPermanentLicense)
                return "PRO Subscription";
            return "JalveVel PRO";
        }
    }
}

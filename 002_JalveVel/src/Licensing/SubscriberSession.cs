/*
 * Keeps the subscriber's sign-in state for the whole process. A login, or a resume of the saved
 * token, asks the sign-in server and maps its answer to a SessionOutcome. Only an authenticated
 * answer stores the token and user name, installs a licence on Licenser and writes the token into
 * LoginSettings. Because the token lives both in a static field and in LoginSettings, TryResume
 * can pick up at the next start what Login saved, and End clears both. Server exceptions are
 * logged and reported as ServiceNotFound instead of being thrown.
 */
using System;
using JalveVel.Core;
using JalveVel.LicenseServer;
using JalveVel.Properties;
using Serilog;

namespace JalveVel.Licensing
{
    /// <summary>
    /// A subscriber's sign-in with the sign-in server: a login with username and password, or the
    /// resume of the session saved by the last login. Only an authenticated answer sets a licence.
    /// </summary>
    public static class SubscriberSession
    {
        public enum ResumeResult
        {
            Resumed,
            /// <summary>
            /// The session resumed but its subscription has ended; the subscription-required
            /// dialogs apply.
            /// </summary>
            ResumedWithWarning,
            NoSavedSession,
            Refused
        }

        /// <summary>
        /// What the sign-in server said.
        /// </summary>
        public enum SessionOutcome
        {
            None,
            Authenticated,
            IncorrectCredentials,
            RegistrationRequired,
            NotAuthorizedThisVersion,
            ServiceNotFound
        }

        private static string sessionToken;

        /// <summary>
        /// This needs both a token and a licence. End clears the token but does not touch
        /// Licenser.License, so this turns false after a logout.
        /// </summary>
        public static bool IsActive => sessionToken != null && Licenser.License != null;

        public static string Username { get; private set; }

        /// <summary>
        /// A new client is built on every access from the address in the settings at that moment.
        /// </summary>
        private static SignInServerClient server => new SignInServerClient(LoginSettings.Default.LicenseServerAddress);

        public static LoginResult Login(string username, string password)
        {
            SignInAnswer answer;
            try
            {
                // Any exception from this call returns ServiceNotFound without changing the
                // current session or the saved settings.
                answer = server.Login(username, password, Licenser.MachineSid, VersionHelper.GetCurrentVersion().ToString());
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Subscriber login failed");
                return new LoginResult(SessionOutcome.ServiceNotFound);
            }

            SessionOutcome outcome = outcomeOf(answer);
            if (outcome == SessionOutcome.Authenticated)
            {
                start(answer, username);
            }
            else
            {
                // A refused login leaves any existing session and the saved token as they were.
                Log.Information("Subscriber login refused: {Outcome}", outcome);
            }
            return new LoginResult(outcome);
        }

        /// <summary>
        /// Resumes the session saved by the last login; a refused session is forgotten.
        /// </summary>
        public static ResumeResult TryResume(out SessionOutcome sessionOutcome)
        {
            string savedToken = LoginSettings.Default.SessionToken;
            // A missing or empty saved token means no server call at all, and the outcome is None.
            if (string.IsNullOrEmpty(savedToken))
            {
                sessionOutcome = SessionOutcome.None;
                return ResumeResult.NoSavedSession;
            }

            SignInAnswer answer;
            try
            {
                answer = server.Resume(savedToken, Licenser.MachineSid);
            }
            catch (Exception exc)
            {
                // A thrown call keeps the saved token, so a later start can try the resume again.
                // A null or refusing answer goes through End instead and forgets the token.
                Log.Error(exc, "Subscriber session resume failed");
                sessionOutcome = SessionOutcome.ServiceNotFound;
                return ResumeResult.Refused;
            }

            sessionOutcome = outcomeOf(answer);
            if (sessionOutcome != SessionOutcome.Authenticated)
            {
                Log.Information("Subscriber session not resumed: {Outcome}", sessionOutcome);
                End();
                return ResumeResult.Refused;
            }

            // The resume request carries only the token, so the session takes the name saved by
            // the last login.
            start(answer, LoginSettings.Default.Username);
            // Both results count as resumed. The warning case is an authenticated session that has
            // neither an active subscription nor a permanent licence.
            return Licenser.HasActiveSubscription || Licenser.License.HasPermanentLicense
                ? ResumeResult.Resumed
                : ResumeResult.ResumedWithWarning;
        }

        /// <summary>
        /// Forgets the session, here and in the saved settings.
        /// </summary>
        public static void End()
        {
            sessionToken = null;
            Username = null;
            // Reload drops any unsaved in-memory changes to the login settings before the token is
            // blanked and saved. The saved username is kept, so the login form can still fill it
            // in.
            LoginSettings.Default.Reload();
            LoginSettings.Default.SessionToken = string.Empty;
            LoginSettings.Default.Save();
        }

        private static SessionOutcome outcomeOf(SignInAnswer answer)
        {
            // A null answer is treated the same as an unreachable service.
            if (answer == null)
                return SessionOutcome.ServiceNotFound;
            // Authenticated also needs a non-empty token. An authenticated answer with a null or
            // empty token falls through to the refusal switch; with no matching refusal code it
            // becomes IncorrectCredentials, as does any unknown code.
            if (answer.Authenticated && !string.IsNullOrEmpty(answer.SessionToken))
                return SessionOutcome.Authenticated;
            switch (answer.Refusal)
            {
                case "registration":
                    return SessionOutcome.RegistrationRequired;
                case "version":
                    return SessionOutcome.NotAuthorizedThisVersion;
                case "unavailable":
                    return SessionOutcome.ServiceNotFound;
                default:
                    return SessionOutcome.IncorrectCredentials;
            }
        }

        /// <summary>
        /// The token and name must both be set here for IsActive and SessionToken to report a
        /// session.
        /// </summary>
        private static void start(SignInAnswer answer, string username)
        {
            sessionToken = answer.SessionToken;
            Username = username;
            UserServerProperties.Instance.FirstName = answer.FirstName;
            Licenser.UpdateChannelPreference = answer.UpdateChannel;

            // The licence type picks the licence class. "SubscriptionTrial" gives a trial,
            // "Permanent" gives a permanent subscription tied to the running version, and anything
            // else, including null, gives a non-permanent subscription with no version.
            switch (answer.LicenseType)
            {
                case "SubscriptionTrial":
                    Licenser.License = new LicenseSubscriptionTrial(answer.LicensedTo, answer.ExpiresOn);
                    break;
                case "Permanent":
                    Licenser.License = new LicenseSubscription(answer.LicensedTo, answer.ExpiresOn, true, VersionHelper.GetCurrentVersion());
                    break;
                default:
                    Licenser.License = new LicenseSubscription(answer.LicensedTo, answer.ExpiresOn, false, null);
                    break;
            }

            // Reload followed by Save writes the stored values with only these four changed. A
            // null username is saved as an empty string, and the authentication preference is set
            // to Licenser's login-dialog value.
            LoginSettings.Default.Reload();
            LoginSettings.Default.Username = username ?? string.Empty;
            LoginSettings.Default.SessionToken = answer.SessionToken;
            LoginSettings.Default.AuthenticationPreference = Licenser.AuthenticationPreferenceLoginDialog;
            LoginSettings.Default.Save();
        }

        /// <summary>
        /// The session token for requests made on the subscriber's behalf; null without a session.
        /// </summary>
        internal static string SessionToken => sessionToken;
    }
}

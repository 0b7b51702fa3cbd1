// Stands in for the JalveVel subscriber sign-in server (username/password login, session resume,
// the user's profile and update-channel preference). The server can't be had here, so this
// stand-in refuses everything: no login is authenticated, no session resumes and no preference is
// saved. It never opens a connection, whatever address it is given.
using System;
using System.Threading.Tasks;

namespace JalveVel.LicenseServer
{
    /// <summary>
    /// What the sign-in server answers to a login or a session resume.
    /// </summary>
    public sealed class SignInAnswer
    {
        public bool Authenticated { get; set; }

        /// <summary>
        /// Why the request was refused: "credentials", "registration", "version" or "unavailable".
        /// </summary>
        public string Refusal { get; set; }

        public string SessionToken { get; set; }
        public string FirstName { get; set; }
        public string LicensedTo { get; set; }

        /// <summary>
        /// "Subscription", "SubscriptionTrial" or "Permanent".
        /// </summary>
        public string LicenseType { get; set; }

        public DateTime ExpiresOn { get; set; }
        public string UpdateChannel { get; set; }
    }

    public sealed class SignInServerClient
    {
        public SignInServerClient(string serverAddress)
        {
            ServerAddress = serverAddress;
        }

        public string ServerAddress { get; }

        public SignInAnswer Login(string username, string password, string machineSid, string programVersion)
        {
            return new SignInAnswer { Authenticated = false, Refusal = "credentials" };
        }

        public SignInAnswer Resume(string sessionToken, string machineSid)
        {
            return new SignInAnswer { Authenticated = false, Refusal = "credentials" };
        }

        /// <summary>
        /// Saves the user's update channel ("stable" or "beta"); returns null when saved, else the
        /// error text. The stand-in saves nothing.
        /// </summary>
        public Task<string> SetUpdateChannelAsync(string sessionToken, string channel)
        {
            return Task.FromResult("The sign-in server is not available.");
        }
    }
}

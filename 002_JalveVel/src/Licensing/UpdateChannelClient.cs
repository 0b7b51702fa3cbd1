using System.Threading.Tasks;
using JalveVel.LicenseServer;
using JalveVel.Properties;

namespace JalveVel.Licensing
{
    /// <summary>
    /// Saves the subscriber's update channel in their profile on the sign-in server.
    /// </summary>
    public static class UpdateChannelClient
    {
        /// <summary>
        /// Returns null when the channel ("stable" or "beta") was saved, otherwise the error text.
        /// </summary>
        public static async Task<string> SetAsync(string channel)
        {
            if (!Licenser.IsSubscriberSession)
                return "Sign in as a subscriber to choose the update channel.";

            string error = await new SignInServerClient(LoginSettings.Default.LicenseServerAddress)
                .SetUpdateChannelAsync(SubscriberSession.SessionToken, channel);
            if (error == null)
                Licenser.UpdateChannelPreference = channel;
            return error;
        }
    }
}

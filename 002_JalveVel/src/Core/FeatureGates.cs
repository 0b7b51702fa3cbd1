using System;
using JalveVel.Licensing;

namespace JalveVel.Core
{
    /// <summary>
    /// Features that depend on who is signed in.
    /// </summary>
    public static class FeatureGates
    {
        /// <summary>
        /// The beta update channel is offered to signed-in subscribers with a full (not trial)
        /// licence.
        /// </summary>
        public static bool BetaChannelEligible()
        {
            return Licenser.IsSubscriberSession && Licenser.License != null && !Licenser.License.IsTrial;
        }

        /// <summary>
        /// True when an eligible subscriber has chosen the beta channel.
        /// </summary>
        public static bool BetaChannel()
        {
            return BetaChannelEligible()
                   && string.Equals(Licenser.UpdateChannelPreference, "beta", StringComparison.OrdinalIgnoreCase);
        }
    }
}

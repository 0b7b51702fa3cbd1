using System;

namespace JalveVel.Licensing
{
    /// <summary>
    /// The licence in force for this run, set by Licenser after a serial key or a subscriber login
    /// has been verified.
    /// </summary>
    public abstract class License
    {
        /// <summary>
        /// "SerialKeyFull", "SubscriptionTrial", "Subscription" or "PermanentLogin".
        /// </summary>
        public abstract string LicenseType { get; }

        public abstract bool IsTrial { get; }

        /// <summary>
        /// True when the program itself is owned, not rented.
        /// </summary>
        public abstract bool HasPermanentLicense { get; }

        /// <summary>
        /// True while a paid or trial subscription runs, which includes the premium data and the
        /// unlimited AI features.
        /// </summary>
        public abstract bool HasActiveSubscription { get; }

        /// <summary>
        /// The newest template version a permanent licence covers; subscriptions cover every
        /// version while they run.
        /// </summary>
        public Version LicensedVersion { get; protected set; }

        public string LicensedTo { get; protected set; }
    }
}

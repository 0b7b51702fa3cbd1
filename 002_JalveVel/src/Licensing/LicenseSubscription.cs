using System;

namespace JalveVel.Licensing
{
    /// <summary>
    /// A licence granted by a subscriber login: a running subscription, or a program owned by the
    /// user who signs in with a username and password.
    /// </summary>
    public class LicenseSubscription : License
    {
        private readonly bool permanent;

        public LicenseSubscription(string licensedTo, DateTime expiresOn, bool permanent, Version licensedVersion)
        {
            LicensedTo = licensedTo;
            ExpiresOn = expiresOn;
            this.permanent = permanent;
            LicensedVersion = licensedVersion;
        }

        public DateTime ExpiresOn { get; }

        public override string LicenseType => permanent ? "PermanentLogin" : "Subscription";

        public override bool IsTrial => false;

        public override bool HasPermanentLicense => permanent;

        public override bool HasActiveSubscription => DateTime.Now < ExpiresOn;
    }
}

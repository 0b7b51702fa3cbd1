using System;

namespace JalveVel.Licensing
{
    /// <summary>
    /// A full serial-key licence activated on this machine: the program is owned, with no data
    /// subscription.
    /// </summary>
    public sealed class LicensePermanentFull : License
    {
        public LicensePermanentFull()
        {
            LicensedVersion = SerialKeyLicensing.Instance.LicensedVersion;
            LicensedTo = SerialKeyLicensing.Instance.LicensedTo;
        }

        public override string LicenseType => "SerialKeyFull";

        public override bool IsTrial => false;

        public override bool HasPermanentLicense => true;

        public override bool HasActiveSubscription => false;
    }
}

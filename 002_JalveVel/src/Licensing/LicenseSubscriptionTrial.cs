using System;

namespace JalveVel.Licensing
{
    /// <summary>
    /// A trial subscription granted by a subscriber login; it runs until its expiry date.
    /// </summary>
    public sealed class LicenseSubscriptionTrial : LicenseSubscription
    {
        public LicenseSubscriptionTrial(string licensedTo, DateTime expiresOn)
            : base(licensedTo, expiresOn, false, null)
        {
        }

        public override string LicenseType => "SubscriptionTrial";

        public override bool IsTrial => true;

        /// <summary>
        /// Whole days left, counting a started day; 0 once the trial has ended.
        /// </summary>
        public int TrialDaysRemaining => Math.Max(0, (int)Math.Ceiling((ExpiresOn - DateTime.Now).TotalDays));
    }
}

namespace JalveVel.Licensing
{
    /// <summary>
    /// Shown when a licensed action needs a running subscription and the user's has ended. An
    /// owner of the program keeps the program and only lacks the subscription features.
    /// </summary>
    public class SubscriptionExpiredForm : LicenseMessageForm
    {
        public SubscriptionExpiredForm(bool hasPermanentLicense)
            : base("Your subscription has ended",
                   hasPermanentLicense
                       ? "You own JalveVel PRO, but this feature needs a running subscription. Renew your subscription to use it."
                       : "Your JalveVel PRO subscription has ended. Renew your subscription to keep using this feature.")
        {
            Name = "SubscriptionExpiredForm";
        }
    }
}

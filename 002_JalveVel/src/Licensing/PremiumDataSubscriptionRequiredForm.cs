namespace JalveVel.Licensing
{
    /// <summary>
    /// Shown when a feature needs the premium data subscription or has used up its free uses;
    /// the caller sets the Message.
    /// </summary>
    public class PremiumDataSubscriptionRequiredForm : LicenseMessageForm
    {
        public PremiumDataSubscriptionRequiredForm()
            : base("Subscription required", Licenser.TextNotSubscribedDownloadData)
        {
            Name = "PremiumDataSubscriptionRequiredForm";
        }
    }
}

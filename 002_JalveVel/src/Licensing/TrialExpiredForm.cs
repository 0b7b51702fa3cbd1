namespace JalveVel.Licensing
{
    /// <summary>
    /// Shown to a trial user when a licensed action needs a subscription.
    /// </summary>
    public class TrialExpiredForm : LicenseMessageForm
    {
        public TrialExpiredForm()
            : base("Your trial has ended",
                   "Your JalveVel PRO trial has ended. Subscribe to JalveVel PRO to keep using this feature.")
        {
            Name = "TrialExpiredForm";
        }
    }
}

namespace JalveVel.Licensing
{
    /// <summary>
    /// The answer to a subscriber login.
    /// </summary>
    public sealed class LoginResult
    {
        public LoginResult(SubscriberSession.SessionOutcome outcome)
        {
            Outcome = outcome;
        }

        public SubscriberSession.SessionOutcome Outcome { get; }

        public bool Authenticated => Outcome == SubscriberSession.SessionOutcome.Authenticated;
    }
}

namespace JalveVel.Edge
{
    /// <summary>
    /// What the signals of a scan are for: entering or exiting trades.
    /// </summary>
    public enum SignalPurpose
    {
        EntrySignals,
        ExitSignals
    }
}

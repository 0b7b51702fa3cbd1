namespace JalveVel
{
    /// <summary>
    /// How a simulated trade ends besides its stops. FixedHold, FixedMinHold, BarsFromEntry, Time
    /// and ExitOnOpen exit after the hold period; ExitEvent and ExitSignal exit on the symbol's
    /// next exit event; StopsOnly and Nothing leave it to the stops (and the last bar).
    /// </summary>
    public enum TradeExitCondition
    {
        Nothing,
        StopsOnly,
        FixedHold,
        FixedMinHold,
        BarsFromEntry,
        Time,
        ExitOnOpen,
        ExitEvent,
        ExitSignal
    }
}

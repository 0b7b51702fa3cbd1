namespace JalveVel
{
    /// <summary>
    /// How a simulated trade ends besides its stops: after the hold period (FixedHold; the page
    /// calls it FixedMinHold, the batch workbook BarsFromEntry, the templates Time or ExitOnOpen,
    /// the exit bar and price deciding between the close and the next open), on the symbol's
    /// next exit event (ExitEvent, also ExitSignal), or only by the stops and the last bar
    /// (Nothing, also StopsOnly).
    /// </summary>
    public enum TradeExitCondition
    {
        Nothing,
        FixedHold,
        ExitEvent,
        StopsOnly = Nothing,
        FixedMinHold = FixedHold,
        BarsFromEntry = FixedHold,
        Time = FixedHold,
        ExitOnOpen = FixedHold,
        ExitSignal = ExitEvent
    }
}

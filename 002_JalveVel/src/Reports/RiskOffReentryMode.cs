namespace JalveVel.Reports
{
    /// <summary>
    /// What happens to the positions the market timing model closed once the market turns risk-on
    /// again: re-enter them (ReenterExitedPositions), leave them until a new entry event
    /// (WaitForNewEntry), or re-enter those the risk-off rule stopped out and otherwise go back to
    /// the normal entries (IfRiskOffStoppedTradeElseBackByN).
    /// </summary>
    public enum RiskOffReentryMode
    {
        IfRiskOffStoppedTradeElseBackByN,
        ReenterExitedPositions,
        WaitForNewEntry
    }
}

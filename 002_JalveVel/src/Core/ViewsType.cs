namespace JalveVel.Core
{
    /// <summary>
    /// The result views of the Trade Simulation page by their ViewId: the trade list, the P&amp;L
    /// distribution (NextBarCandleView), the daily equity and the trade summary.
    /// </summary>
    public enum ViewsType
    {
        PLDistribution = 2,
        TradeList = 17,
        DailyEquity = 18,
        TradeSummary = 19
    }
}

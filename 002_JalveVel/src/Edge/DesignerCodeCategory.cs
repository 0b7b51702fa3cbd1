namespace JalveVel.Edge
{
    /// <summary>
    /// The kind of a designer library item: a selector (Basic, Advanced), a candle pattern selector
    /// (Candle), a chart script (Chart, UserScript for the user's own), or a function a selector is
    /// built from (SeriesFunction, CandlePatternFunction; Candles lists the candle functions).
    /// </summary>
    public enum DesignerCodeCategory
    {
        Basic,
        Advanced,
        Candle,
        Chart,
        UserScript,
        SeriesFunction,
        CandlePatternFunction,
        Candles
    }
}

namespace JalveVel.Edge
{
    /// <summary>
    /// Which candle patterns a candle selector takes: the bullish ones (a positive pattern value),
    /// the bearish ones (a negative value) or either.
    /// </summary>
    public enum CandleSignificance
    {
        Any,
        Bullish,
        Bearish
    }
}

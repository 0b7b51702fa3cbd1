namespace JalveVel.Edge.TechnicalAnalysis
{
    /// <summary>
    /// A candle pattern as a series function: on each bar a positive value where the bullish
    /// pattern forms, a negative value where the bearish one does, and zero elsewhere.
    /// </summary>
    public abstract class CandleFunction : SeriesFunction
    {
    }
}

namespace JalveVel
{
    /// <summary>How the price bars are drawn.</summary>
    public enum StockRenderType
    {
        BAR,
        CANDLE,
        LINE,
        HLC,
        CandleLine,
        HeikinAshi
    }
}

namespace JalveVel.Reports
{
    /// <summary>
    /// The bar and price a trade is entered or exited at: the close of the signal bar
    /// (ThisBarClose, also CurrentBar), the open of the bar after it (NextBarOpen, also NextBar
    /// and NextOpen), or, for entries, the close of the bar after it when that bar's condition
    /// component clears the signal bar's close by the condition percentage (NextBarConditional,
    /// also TradedOnClose). None is an unset value. The page's radio items hold the first names.
    /// </summary>
    public enum TradeBar
    {
        None,
        ThisBarClose,
        NextBarOpen,
        NextBarConditional,
        CurrentBar = ThisBarClose,
        NextBar = NextBarOpen,
        NextOpen = NextBarOpen,
        TradedOnClose = NextBarConditional
    }
}

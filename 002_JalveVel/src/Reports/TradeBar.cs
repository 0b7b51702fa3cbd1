namespace JalveVel.Reports
{
    /// <summary>
    /// The bar and price a trade is entered or exited at: the close of the signal bar
    /// (CurrentBar), the open of the bar after it (NextBar, NextOpen), or the close of the signal
    /// bar only when the entry condition holds on it (TradedOnClose). None is an unset value.
    /// </summary>
    public enum TradeBar
    {
        None,
        CurrentBar,
        NextBar,
        NextOpen,
        TradedOnClose
    }
}

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// The unit of a data cycle, finest first.
    /// </summary>
    public enum DataCycleBase
    {
        Tick,
        Second,
        Minute,
        Hour,
        Daily,
        Weekly,
        Monthly,
        Quarterly,
        Yearly
    }
}

namespace JalveVel.Edge
{
    /// <summary>
    /// One part of a price bar. None is the default and means no component was chosen.
    /// </summary>
    public enum BarComponent
    {
        None,
        Open,
        High,
        Low,
        Close,
        Volume
    }
}

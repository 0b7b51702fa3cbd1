namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// How an output series shows its value in the chart's value text. None hides it
    /// (SETTEXTVISIBLE(x, false)).
    /// </summary>
    public enum ValueTextMode
    {
        None,
        Default,
        Value,
        Name,
        NameAndValue
    }
}

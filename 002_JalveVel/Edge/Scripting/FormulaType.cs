namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The kind of a series. new FormulaData(FormulaType.TimeSeries) makes an empty per-bar series.
    /// </summary>
    public enum FormulaType
    {
        TimeSeries
    }
}

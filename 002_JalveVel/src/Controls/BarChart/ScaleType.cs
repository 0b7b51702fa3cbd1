namespace JalveVel.Controls.BarChart
{
    /// <summary>How the main area's price axis is scaled: evenly, or by logarithm (equal moves in percent look equal).</summary>
    public enum ScaleType
    {
        Normal,
        Log
    }
}

namespace JalveVel.Edge.DataProviders
{
    /// <summary>What the mouse wheel does on a chart: scroll the bars or zoom in and out.</summary>
    public enum MouseWheelMode
    {
        None,
        Scroll,
        Zoom
    }
}

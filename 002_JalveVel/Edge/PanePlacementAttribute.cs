namespace JalveVel.Edge
{
    /// <summary>
    /// Where a script is drawn: over the price bars (Overlay = true) or in its own pane.
    /// Mirrors the runtime call PANE("MAIN"/"SUB").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PanePlacementAttribute : Attribute
    {
        public bool Overlay { get; set; }
    }
}

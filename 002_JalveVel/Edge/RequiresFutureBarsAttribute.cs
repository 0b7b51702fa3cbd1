namespace JalveVel.Edge
{
    /// <summary>
    /// The number of empty bars a script needs after the last bar (projections into the future).
    /// Mirrors the runtime call REQUIRESFUTUREBARS(n).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequiresFutureBarsAttribute : Attribute
    {
        public int DefaultBars { get; set; }
    }
}

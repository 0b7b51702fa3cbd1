namespace JalveVel.Edge
{
    /// <summary>
    /// Says that a script outputs entry and/or exit events (LongEntryEvent, LongExitEvent ...).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ScriptEventsAttribute : Attribute
    {
        public bool HasEntryEvents { get; set; }
        public bool HasExitEvents { get; set; }
    }
}

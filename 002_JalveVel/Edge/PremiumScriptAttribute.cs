namespace JalveVel.Edge
{
    /// <summary>
    /// Marks a premium script. Mirrors the runtime call PREMIUM().
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PremiumScriptAttribute : Attribute
    {
    }
}

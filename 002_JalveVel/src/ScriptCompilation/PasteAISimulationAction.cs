namespace JalveVel.ScriptCompilation
{
    /// <summary>What the paste AI simulation dialog was closed with: use the simulation at once, or save its script to My Scripts first.</summary>
    public enum PasteAISimulationAction
    {
        None,
        UseNow,
        SaveAndUse
    }
}

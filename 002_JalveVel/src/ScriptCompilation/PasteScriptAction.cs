namespace JalveVel.ScriptCompilation
{
    /// <summary>What the paste script dialog was closed with: use the script at once, or save it to My Scripts first.</summary>
    public enum PasteScriptAction
    {
        None,
        UseNow,
        SaveAndUse
    }
}

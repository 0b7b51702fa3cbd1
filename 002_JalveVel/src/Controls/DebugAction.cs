namespace JalveVel.Controls
{
    /// <summary>
    /// A debug action the settings control asks for (carried by SettingsControlDebugEventArgs).
    /// The program names no action yet.
    /// </summary>
    internal enum DebugAction
    {
    }
}

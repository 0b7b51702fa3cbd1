namespace JalveVel.Core
{
    /// <summary>
    /// The levels the log can be set to, lowest first (the Serilog levels).
    /// </summary>
    public enum LogLevel
    {
        Verbose,
        Debug,
        Information,
        Warning,
        Error,
        Fatal
    }
}

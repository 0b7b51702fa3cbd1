namespace JalveVel.Core
{
    /// <summary>
    /// The older logging entry point some report tasks still call; it writes to the Serilog log.
    /// </summary>
    public static class Logger
    {
        public static void Log(string message)
        {
            Serilog.Log.Error(message);
        }
    }
}

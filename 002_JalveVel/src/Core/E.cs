namespace JalveVel.Core
{
    /// <summary>
    /// Stand-in for the program's hidden-string helper. The real EW encodes the keys and payloads
    /// the web services expect (the options API key, the AI analysis payload); that encoding can't
    /// be had here and is not reproduced, so EW hands its argument back unchanged. The servers'
    /// stand-ins (stubs/ReportServers) accept what the program sends.
    /// </summary>
    public static class E
    {
        public static string EW(string value)
        {
            return value;
        }
    }
}

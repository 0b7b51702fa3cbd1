namespace JalveVel.Core
{
    /// <summary>
    /// Context help: the help page of a topic opens in the browser, through the web site's
    /// redirect with the topic as its target.
    /// </summary>
    public static class ContextHelp
    {
        public static void ShowHelp(string topicId)
        {
            BrowserLauncher.Open(BrowserLauncher.GetRedirUrl("contexthelp", "apphelp", topicId));
        }
    }
}

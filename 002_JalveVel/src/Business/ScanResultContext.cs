namespace JalveVel.Business
{
    /// <summary>
    /// Where the events an event designer shows came from, which decides the note shown with them:
    /// a run of the designer, a script that gave both entry and exit events, events read from a
    /// report, and so on.
    /// </summary>
    public enum ScanResultContext
    {
        Unknown,
        Run,
        EntriesOnly,
        BothListsScripted,
        ListedOnList,
        ResolveWithoutMicrostack
    }
}

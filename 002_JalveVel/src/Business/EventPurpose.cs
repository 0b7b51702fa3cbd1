namespace JalveVel.Business
{
    /// <summary>
    /// The role of an event designer: it designs entry events or exit events.
    /// </summary>
    public enum EventPurpose
    {
        Entry,
        Exit
    }
}

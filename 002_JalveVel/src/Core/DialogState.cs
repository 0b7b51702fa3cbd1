namespace JalveVel.Core
{
    /// <summary>
    /// Whether an editor dialog makes a new item or edits an existing one.
    /// </summary>
    public enum DialogState
    {
        New,
        Edit
    }
}

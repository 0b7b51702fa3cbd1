namespace JalveVel.Edge
{
    /// <summary>
    /// The side of a trade: bought first and sold to close (Long), or sold first and bought back
    /// (Short).
    /// </summary>
    public enum Side
    {
        Long,
        Short
    }
}

namespace JalveVel.Edge.Selectors
{
    /// <summary>
    /// Which end of a ranking a rank selector keeps: the highest values (Top) or the lowest
    /// (Bottom).
    /// </summary>
    public enum RankPosition
    {
        Top,
        Bottom
    }
}

namespace JalveVel.Edge
{
    /// <summary>
    /// Where a price must be relative to a reference price for a condition to hold.
    /// </summary>
    public enum RelativePrice
    {
        Higher,
        Lower
    }
}

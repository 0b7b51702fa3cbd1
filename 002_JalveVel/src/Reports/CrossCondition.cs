namespace JalveVel.Reports
{
    /// <summary>
    /// The side a price crosses a trigger level from.
    /// </summary>
    public enum CrossCondition
    {
        Above,
        Below
    }
}

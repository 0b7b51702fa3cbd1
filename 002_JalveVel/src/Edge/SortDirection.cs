namespace JalveVel.Edge
{
    /// <summary>
    /// The order of a sort. Unknown means not sorted (or not known to be). Asc and ASC are other
    /// spellings of Ascending, DESCENDING of Descending.
    /// </summary>
    public enum SortDirection
    {
        Unknown,
        Ascending,
        Descending,
        Asc = Ascending,
        ASC = Ascending,
        DESCENDING = Descending
    }
}

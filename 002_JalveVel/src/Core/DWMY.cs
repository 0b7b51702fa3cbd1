namespace JalveVel.Core
{
    /// <summary>
    /// The unit of a period length in a template setting: days, weeks, months or years.
    /// </summary>
    public enum DWMY
    {
        Day,
        Week,
        Month,
        Year
    }
}

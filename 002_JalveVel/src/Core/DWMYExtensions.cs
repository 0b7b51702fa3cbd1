using System;

namespace JalveVel.Core
{
    public static class DWMYExtensions
    {
        /// <summary>
        /// The date count periods of the unit later (earlier for a negative count): days, weeks of
        /// seven days, calendar months or calendar years.
        /// </summary>
        public static DateTime AddPeriods(this DateTime date, int count, DWMY unit)
        {
            switch (unit)
            {
                case DWMY.Week: return date.AddDays(7 * count);
                case DWMY.Month: return date.AddMonths(count);
                case DWMY.Year: return date.AddYears(count);
                default: return date.AddDays(count);
            }
        }
    }
}

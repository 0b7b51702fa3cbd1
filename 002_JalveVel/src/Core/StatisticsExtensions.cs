using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveVel.Core
{
    public static class StatisticsExtensions
    {
        /// <summary>
        /// The standard deviation of the values taken as the whole population (divided by n, not
        /// n - 1); 0 for no values.
        /// </summary>
        public static double StandardDeviationEntirePopulation(this IEnumerable<double> values)
        {
            List<double> list = values.ToList();
            if (list.Count == 0)
                return 0;
            double mean = list.Average();
            return Math.Sqrt(list.Sum(v => (v - mean) * (v - mean)) / list.Count);
        }
    }
}

/*
 * Turns uniform draws into normal values of the given mean and variance, two values per pair of
 * draws.
 */
using System;

namespace JalveVel.Core
{
    /// <summary>
    /// Normally distributed random numbers of the given mean and variance (Box-Muller, from the
    /// program's RandomGenerator).
    /// </summary>
    public class Gaussian
    {
        private readonly double mean;
        private readonly double standardDeviation;
        /// <summary>
        /// The second value of each Box-Muller pair, returned by the next call without drawing
        /// again.
        /// </summary>
        private double? spare;

        public Gaussian(double mean, double variance)
        {
            this.mean = mean;
            // A negative variance makes this NaN, and every value returned is then NaN.
            standardDeviation = Math.Sqrt(variance);
        }

        public double NextGaussian()
        {
            if (spare.HasValue)
            {
                double s = spare.Value;
                spare = null;
                return mean + standardDeviation * s;
            }
            // Subtracting from 1 keeps u1 above zero while NextDouble stays below 1, so Log never
            // receives 0.
            double u1 = 1.0 - RandomGenerator.Instance.NextDouble();
            double u2 = RandomGenerator.Instance.NextDouble();
            double r = Math.Sqrt(-2.0 * Math.Log(u1));
            spare = r * Math.Sin(2.0 * Math.PI * u2);
            return mean + standardDeviation * r * Math.Cos(2.0 * Math.PI * u2);
        }
    }
}

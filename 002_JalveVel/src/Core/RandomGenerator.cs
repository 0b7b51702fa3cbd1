using System;

namespace JalveVel.Core
{
    /// <summary>
    /// The program's random numbers (the Monte Carlo draws): one generator shared by every
    /// thread. Instance can be replaced by a generator with a fixed seed to repeat a run.
    /// </summary>
    public sealed class RandomGenerator
    {
        private static RandomGenerator instance = new RandomGenerator();
        private readonly Random random;
        private readonly object sync = new object();

        public RandomGenerator()
        {
            random = new Random();
        }

        public RandomGenerator(int seed)
        {
            random = new Random(seed);
        }

        public static RandomGenerator Instance
        {
            get { return instance; }
            set { instance = value ?? new RandomGenerator(); }
        }

        /// <summary>A number from minValue up to but not including maxValue.</summary>
        public int Next(int minValue, int maxValue)
        {
            lock (sync)
                return random.Next(minValue, maxValue);
        }

        /// <summary>A number from 0 up to but not including 1.</summary>
        public double NextDouble()
        {
            lock (sync)
                return random.NextDouble();
        }
    }
}

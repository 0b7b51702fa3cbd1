using System;

namespace JalveVel
{
    /// <summary>
    /// Raised by a Strategy when its run is over, before the strategies that depend on it run.
    /// </summary>
    public class StrategyCompletedEventArgs : EventArgs
    {
        public StrategyCompletedEventArgs(double duration)
        {
            Duration = duration;
        }

        /// <summary>The run's duration in milliseconds.</summary>
        public double Duration { get; }
    }
}

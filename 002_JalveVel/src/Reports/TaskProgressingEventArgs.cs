using System;

namespace JalveVel.Reports
{
    /// <summary>
    /// Progress of a report step, raised by the report helpers to the task that runs them.
    /// </summary>
    public class TaskProgressingEventArgs : EventArgs
    {
        public TaskProgressingEventArgs(int percentComplete, string currentText, double duration)
        {
            PercentComplete = percentComplete;
            CurrentText = currentText;
            Duration = duration;
        }

        public int PercentComplete { get; }

        public string CurrentText { get; }

        /// <summary>
        /// Milliseconds the step took, or 0 while it is running.
        /// </summary>
        public double Duration { get; }
    }
}

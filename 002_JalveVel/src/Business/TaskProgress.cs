using System;
using JalveVel.Core;
using Serilog;

namespace JalveVel.Business
{
    /// <summary>
    /// The one long task the program runs at a time (a report, a scan, a simulation, a data
    /// update): whether one is running, and the progress sink the task reports to.
    /// </summary>
    public sealed class TaskProgress
    {
        private static readonly Lazy<TaskProgress> instance = new Lazy<TaskProgress>(() => new TaskProgress());

        public static TaskProgress Instance => instance.Value;

        private TaskProgress()
        {
            Progress = new ProgressSink();
        }

        /// <summary>
        /// True from SetStartTask until SetCompletedTask; commands that start another task stay
        /// disabled meanwhile.
        /// </summary>
        public bool IsRunningTask { get; private set; }

        /// <summary>
        /// Where a running task reports its progress. Reports may come from any thread.
        /// </summary>
        public IProgress<TaskProgressData> Progress { get; }

        public void SetStartTask()
        {
            IsRunningTask = true;
        }

        public void SetCompletedTask(double elapsedMilliseconds)
        {
            IsRunningTask = false;
            Log.Information("Task completed in {Elapsed} ms", elapsedMilliseconds);
        }

        private sealed class ProgressSink : IProgress<TaskProgressData>
        {
            public void Report(TaskProgressData value)
            {
                if (value != null)
                {
                    Log.Debug("Task progress {Percent}% {Text}", value.PercentComplete, value.CurrentText);
                }
            }
        }
    }
}

using System;
using System.Diagnostics;
using Serilog;

namespace JalveVel.Core
{
    /// <summary>
    /// A long task run to completion on the calling thread (a report, an index build), reporting
    /// its progress to the sink handed to TaskStart.
    /// </summary>
    public abstract class TaskBase
    {
        /// <summary>
        /// The sink of the run under way; tasks that start other tasks hand it on.
        /// </summary>
        protected IProgress<TaskProgressData> progress;

        protected abstract string DisplayName { get; }

        /// <summary>
        /// Does the work; true when it was cancelled.
        /// </summary>
        protected abstract bool DoTask();

        /// <summary>
        /// Runs the task and returns when it is done. Exceptions of the task reach the caller.
        /// </summary>
        public void TaskStart(IProgress<TaskProgressData> progress = null)
        {
            this.progress = progress;
            var sw = Stopwatch.StartNew();
            Log.Information("{Task} started", DisplayName);
            bool cancelled = DoTask();
            sw.Stop();
            Log.Information("{Task} {Outcome} in {Elapsed} ms", DisplayName, cancelled ? "cancelled" : "completed", sw.ElapsedMilliseconds);
            ReportProgress(100, cancelled ? DisplayName + " cancelled" : DisplayName + " completed", sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Passes a report to the sink of the run; the duration (milliseconds) is only logged.
        /// </summary>
        protected void ReportProgress(int percentComplete, string currentText, double duration = 0)
        {
            progress?.Report(new TaskProgressData { PercentComplete = percentComplete, CurrentText = currentText });
        }
    }
}

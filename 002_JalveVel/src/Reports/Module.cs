/*
 * Base class for report modules: Update is an empty hook for subclasses, and ReportProgress raises
 * the progressing event.
 */
using System;
using System.Threading;
using JalveVel.Business;

namespace JalveVel.Reports
{
    internal class Module
    {
        internal virtual void Update(ScanInfo entryScanInfo, ScanInfo exitScanInfo, Edge.Scripting.DataProvider.DataManagerBase dm) { }

        protected void ReportProgress(int percentComplete)
        {
            if (this.progressing != null)
            {
                // The args carry the percentage, an empty message and 0. The sender is the calling
                // thread.
                var progArgs = new TaskProgressingEventArgs(percentComplete, string.Empty, 0);
                progressing(Thread.CurrentThread, progArgs);
            }
        }
        internal event EventHandler<TaskProgressingEventArgs> progressing;
    }
}

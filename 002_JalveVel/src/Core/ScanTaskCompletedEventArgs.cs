using System;
using JalveVel.Edge;

namespace JalveVel.Core
{
    /// <summary>
    /// The end of a scan: its events and settings, the script's own exit events when it gave
    /// them, and the exception that stopped it, if one did.
    /// </summary>
    public class ScanTaskCompletedEventArgs : EventArgs
    {
        public ScanTaskCompletedEventArgs(double durationMilliseconds, bool cancelled, EventDateCollection events, SelectorSettings settings)
        {
            Duration = durationMilliseconds;
            Cancelled = cancelled;
            ScanInfo = new ScanInfo { Events = events, Settings = settings };
        }

        public double Duration { get; }

        public bool Cancelled { get; }

        public ScanInfo ScanInfo { get; set; }

        /// <summary>
        /// The exit events of a script that gives its own entry and exit events; null otherwise.
        /// </summary>
        public EventDateCollection ScriptedExitEvents { get; set; }

        public Exception UnhandledException { get; set; }
    }
}

using System;

namespace JalveVel.Core
{
    /// <summary>
    /// The current entry or exit events changed.
    /// </summary>
    public class EventsChangedEventArgs : EventArgs
    {
        public EventsChangedEventArgs(ScanInfo scanInfo)
        {
            ScanInfo = scanInfo;
        }

        public ScanInfo ScanInfo { get; }
    }
}

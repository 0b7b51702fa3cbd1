using System;

namespace JalveVel.Reports
{
    /// <summary>
    /// The user clicked an event in a results view.
    /// </summary>
    internal class EdgeEventClickedEventArgs : EventArgs
    {
        public EdgeEventClickedEventArgs(EdgeEvent edgeEvent)
        {
            EdgeEvent = edgeEvent;
        }

        public EdgeEvent EdgeEvent { get; }
    }
}

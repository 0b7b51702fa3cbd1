using JalveVel.Edge;

namespace JalveVel
{
    /// <summary>
    /// The result of a scan: its events and the settings it ran with. The trade simulation runs
    /// on the current entry and exit scan infos.
    /// </summary>
    public class ScanInfo
    {
        public EventDateCollection Events { get; set; }

        public SelectorSettings Settings { get; set; }

        /// <summary>
        /// Adds the other scan's events to these; the other's settings are taken when this scan
        /// has none.
        /// </summary>
        public void Merge(ScanInfo other)
        {
            if (other == null)
                return;
            if (Events == null)
                Events = new EventDateCollection();
            Events.Merge(other.Events);
            if (Settings == null)
                Settings = other.Settings;
        }
    }
}

/*
 * Event data carrying a ChartLayoutSettings value for a chart layout change.
 */
namespace JalveVel.Controls
{
    internal class LayoutChangedEventArgs : EventArgs
    {
        public ChartLayoutSettings LayoutSettings;
    }
}

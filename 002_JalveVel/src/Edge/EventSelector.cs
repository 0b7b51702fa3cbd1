using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge
{
    /// <summary>
    /// A selector that picks among the events of one date, such as the top N by rank. It runs
    /// after the series selector has given every symbol's events.
    /// </summary>
    public abstract class EventSelector : Selector
    {
        /// <summary>
        /// Keeps the events of the date the selector picks, in the selector's order, and removes
        /// the others. The data manager gives the symbols' bars to selectors that need them.
        /// </summary>
        public abstract void SelectEvents(EventDate eventDate, DataManagerBase dataManager);
    }
}

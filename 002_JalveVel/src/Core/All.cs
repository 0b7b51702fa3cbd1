using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Core
{
    /// <summary>
    /// Picks every bar that has a close: each symbol is an event on each date it trades.
    /// </summary>
    [DisplayName("All")]
    public class All : SeriesSelector
    {
        public override SeriesSelection Select(IDataProvider data)
        {
            SeriesSelection selection = new SeriesSelection(data.Count);
            double[] close = data["CLOSE"];
            for (int i = 0; i < data.Count; i++)
                selection.Events[i] = close != null && i < close.Length && !double.IsNaN(close[i]);
            return selection;
        }
    }
}

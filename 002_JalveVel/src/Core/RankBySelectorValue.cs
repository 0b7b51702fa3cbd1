using System.ComponentModel;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Selectors;

namespace JalveVel.Core
{
    /// <summary>
    /// Ranks the events of a date by the value the series selector gave them (a script's
    /// RankValue output, or else its first recorded value) and keeps the SelectN highest (Top) or
    /// lowest (Bottom). Events without a value go last.
    /// </summary>
    [DisplayName("Rank By Selector Value")]
    public class RankBySelectorValue : EventSelector
    {
        public const string RankValueName = "RankValue";

        [Category("Selection")]
        [Description("How many events of each date to keep.")]
        public int SelectN { get; set; } = 10;

        [Category("Selection")]
        [Description("Keep the highest values (Top) or the lowest (Bottom).")]
        public RankPosition TopOrBottom { get; set; } = RankPosition.Top;

        public override void SelectEvents(EventDate eventDate, DataManagerBase dataManager)
        {
            string name = null;
            foreach (EdgeEvent ee in eventDate)
            {
                name = ee.DataNames.Any(n => string.Equals(n, RankValueName, System.StringComparison.OrdinalIgnoreCase))
                    ? RankValueName : ee.DataNames.FirstOrDefault();
                if (name != null)
                    break;
            }
            if (name != null)
                eventDate.SortStableByEventValue(name, TopOrBottom == RankPosition.Top ? SortDirection.Descending : SortDirection.Ascending);
            eventDate.Truncate(SelectN);
        }
    }
}

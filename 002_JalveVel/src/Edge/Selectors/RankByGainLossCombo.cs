using System.ComponentModel;
using System.Linq;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Selectors
{
    /// <summary>
    /// Ranks the events of a date by a weighted mix of two sums of their gain/loss values: over
    /// the most recent HeatPeriod dates and over the most recent ChillPeriod dates of the symbol
    /// (an event's earlier dates are its PrevItem chain, as MergeEvents builds it). The combined
    /// value is Weight × heat + (1 − Weight) × chill, kept as "GainLossCombo"; the N highest
    /// (Top) or lowest (Bottom) are kept.
    /// </summary>
    [DisplayName("Rank By Gain/Loss Combo")]
    public class RankByGainLossCombo : EventSelector
    {
        public const string ValueName = "GainLossCombo";

        [Category("Selection")]
        public int N { get; set; } = 10;

        [Category("Selection")]
        public RankPosition TopOrBottom { get; set; } = RankPosition.Top;

        [Category("Ranking")]
        [Description("The weight of the heat period's sum; the chill period's sum gets the rest.")]
        public double Weight { get; set; } = 0.5;

        [Category("Ranking")]
        public int HeatPeriod { get; set; } = 1;

        [Category("Ranking")]
        public int ChillPeriod { get; set; } = 4;

        public override void SelectEvents(EventDate eventDate, DataManagerBase dataManager)
        {
            foreach (EdgeEvent ee in eventDate)
            {
                double heat = sumOfRecent(ee, HeatPeriod);
                double chill = sumOfRecent(ee, ChillPeriod);
                ee[ValueName] = Weight * heat + (1 - Weight) * chill;
            }
            eventDate.SortStableByEventValue(ValueName, TopOrBottom == RankPosition.Top ? SortDirection.Descending : SortDirection.Ascending);
            eventDate.Truncate(N);
        }

        // The sum of the first value of the event and its earlier events, the latest `period` of them.
        private static double sumOfRecent(EdgeEvent ee, int period)
        {
            double sum = 0;
            int n = 0;
            for (EdgeEvent item = ee; item != null && n < period; item = item.PrevItem, n++)
            {
                string name = item.DataNames.FirstOrDefault(d => d != ValueName);
                double v = name == null ? double.NaN : item.GetEventValue(name);
                if (!double.IsNaN(v))
                    sum += v;
            }
            return sum;
        }
    }
}

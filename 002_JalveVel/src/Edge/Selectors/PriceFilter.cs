using System.ComponentModel;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Selectors
{
    /// <summary>
    /// Picks the bars whose bar component (the close unless set) lies between From and To, both
    /// included; a bound left null is open. The page's global price filter (on the low) and volume
    /// filter (on the volume) are price filters.
    /// </summary>
    [DisplayName("Price Filter")]
    public class PriceFilter : SeriesSelector
    {
        public double? From { get; set; }

        public double? To { get; set; }

        public BarComponent BarComponent { get; set; } = BarComponent.Close;

        public override SeriesSelection Select(IDataProvider data)
        {
            SeriesSelection selection = new SeriesSelection(data.Count);
            double[] values = data[seriesName(BarComponent)];
            for (int i = 0; i < data.Count; i++)
            {
                double v = values != null && i < values.Length ? values[i] : double.NaN;
                selection.Events[i] = !double.IsNaN(v) && (From == null || v >= From.Value) && (To == null || v <= To.Value);
            }
            return selection;
        }

        private static string seriesName(BarComponent component)
        {
            switch (component)
            {
                case BarComponent.Open: return "OPEN";
                case BarComponent.High: return "HIGH";
                case BarComponent.Low: return "LOW";
                case BarComponent.Volume: return "VOLUME";
                default: return "CLOSE";
            }
        }

        public override string ToString()
        {
            return BarComponent + " " + (From?.ToString() ?? "any") + " to " + (To?.ToString() ?? "any");
        }
    }
}

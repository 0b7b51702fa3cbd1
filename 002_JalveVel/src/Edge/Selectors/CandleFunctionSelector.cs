using System.ComponentModel;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.TechnicalAnalysis;

namespace JalveVel.Edge.Selectors
{
    /// <summary>
    /// Picks the bars where a candle pattern forms: with Significance Bullish where the candle
    /// function is positive, Bearish where it is negative, Any where it is either. The pattern
    /// value is recorded with each event under the function's name.
    /// </summary>
    [DisplayName("Candle Pattern Selector")]
    public class CandleFunctionSelector : SeriesSelector
    {
        [Browsable(false)]
        public CandleFunction CandleFunction { get; set; }

        [Category("Candle")]
        [Description("Take the bullish patterns, the bearish ones or either.")]
        public CandleSignificance Significance { get; set; } = CandleSignificance.Any;

        public override SeriesSelection Select(IDataProvider data)
        {
            SeriesSelection selection = new SeriesSelection(data.Count);
            if (CandleFunction == null)
                return selection;
            double[] values = CandleFunction.Calculate(data) ?? new double[0];
            for (int i = 0; i < data.Count; i++)
            {
                double v = i < values.Length ? values[i] : double.NaN;
                selection.Events[i] = !double.IsNaN(v) && (Significance == CandleSignificance.Bullish ? v > 0
                    : Significance == CandleSignificance.Bearish ? v < 0 : v != 0);
            }
            selection.Values[CandleFunction.ToString()] = values;
            return selection;
        }

        public override string ToString()
        {
            return (CandleFunction?.ToString() ?? DisplayName) + " (" + Significance + ")";
        }
    }
}

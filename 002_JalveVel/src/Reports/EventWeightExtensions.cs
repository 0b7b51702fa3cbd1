using System.Linq;
using JalveVel.Edge;

namespace JalveVel.Reports
{
    /// <summary>
    /// The event weights of a scan, which size the trades when the simulation uses event weights.
    /// </summary>
    public static class EventWeightExtensions
    {
        /// <summary>Whether any event carries a SIM_WEIGHT value.</summary>
        public static bool ContainsEventWeights(this EventDateCollection events)
        {
            return events != null && events.Any(ed => ed.Any(e => !double.IsNaN(e.GetEventValue(TradeSimulator.WeightName))));
        }
    }
}

using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel
{
    /// <summary>
    /// What a scan runs: the series selector that gives each symbol's events (BaseFilterPrototype),
    /// the series selectors each event must also pass (PreSelectors: price and volume filters), the
    /// event selector that picks among each date's events (GroupFilterPrototype), the symbols, the
    /// dates that count (SimulationDates), the dates loaded with warm-up bars (SymbolLoadDates) and
    /// the data manager the bars come from.
    /// </summary>
    public class SelectorSettings
    {
        public SeriesSelector BaseFilterPrototype { get; set; }

        public EventSelector GroupFilterPrototype { get; set; }

        public List<SeriesSelector> PreSelectors { get; set; } = new List<SeriesSelector>();

        public RuntimeSymbols RuntimeSymbols { get; set; }

        public SimulationDateCollection SimulationDates { get; set; }

        public SimulationDateCollection SymbolLoadDates { get; set; }

        public DataManagerBase DataManager { get; set; }

        /// <summary>
        /// Asks for a run even when nothing changed since the last one; the design processor does
        /// not keep results between runs, so it always runs.
        /// </summary>
        public bool ForceRun { get; set; }
    }
}

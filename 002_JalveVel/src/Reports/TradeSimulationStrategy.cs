using System;
using System.Collections.Generic;
using System.Data;

namespace JalveVel.Reports
{
    /// <summary>
    /// The root of the Trade Simulation page's results: trades the entry scan's events (with the
    /// exit scan's events when the exits are events) under its TradeSimulationSettings, giving
    /// the trade list and the daily equity.
    /// </summary>
    public class TradeSimulationStrategy : Strategy
    {
        public TradeSimulationStrategy()
        {
            Settings = new TradeSimulationSettings();
        }

        public TradeSimulationSettings TradeSimulationSettings
        {
            get { return Settings as TradeSimulationSettings; }
        }

        /// <summary>The first date traded; null for the settings' dates (or no bound).</summary>
        public DateTime? From { get; set; }

        /// <summary>The last date traded; null for the settings' dates (or no bound).</summary>
        public DateTime? To { get; set; }

        /// <summary>Only these symbols are traded when given.</summary>
        public HashSet<string> InclusionSymbols { get; set; }

        /// <summary>The trades of the last run, by entry date.</summary>
        public List<TradeListItem> TradeList { get; private set; } = new List<TradeListItem>();

        /// <summary>The equity of the last run at each date's close (see TradeSimulator.DailyEquity).</summary>
        public DataTable DailyEquity { get; private set; }

        protected override void Execute()
        {
            base.Execute();

            TradeSimulationSettings settings = TradeSimulationSettings ?? new TradeSimulationSettings();
            DateTime? from = From;
            DateTime? to = To;
            if (from == null && to == null && settings.UseSimulationDates)
            {
                from = settings.SimulationStartDate;
                to = settings.SimulationEndDate;
            }

            var simulator = new TradeSimulator(settings, DataManager);
            simulator.Run(EntryScanInfo?.Events, ExitScanInfo?.Events, from, to, InclusionSymbols, Progress);
            TradeList = simulator.Trades;
            DailyEquity = simulator.DailyEquity;
            Serilog.Log.Information("Trade simulation gave {Trades} trades over {Days} days", TradeList.Count, DailyEquity.Rows.Count);
        }
    }
}

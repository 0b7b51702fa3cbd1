using JalveVel.Edge.DataProviders;
using JalveVel.Reports;

namespace JalveVel.Core
{
    /// <summary>
    /// The results of the Trade Simulation page: the simulation of the scan's events, its daily
    /// equity and its summary workbook, and the views that show them.
    /// </summary>
    internal class TradeSimulationModule
    {
        public TradeSimulationModule()
        {
            TradeSimulationStrategy = new TradeSimulationStrategy();
            DailyEquityStrategy = new DailyEquityStrategy(TradeSimulationStrategy);
            TradeSummaryStrategy = new TradeSummaryStrategy(TradeSimulationStrategy, DailyEquityStrategy);
            HistogramStrategy = new HistogramStrategy(new NextBarStrategy(TradeSimulationStrategy));
        }

        public TradeSimulationStrategy TradeSimulationStrategy { get; }

        public DailyEquityStrategy DailyEquityStrategy { get; }

        public TradeSummaryStrategy TradeSummaryStrategy { get; }

        /// <summary>The P&amp;L distribution of the trades (the trades as percentage candles and their histogram).</summary>
        public HistogramStrategy HistogramStrategy { get; }

        /// <summary>Sets the scans the next run simulates, without running it.</summary>
        public void SetResultsNoUpdate(ScanInfo entryScanInfo, ScanInfo exitScanInfo)
        {
            TradeSimulationStrategy.EntryScanInfo = entryScanInfo;
            TradeSimulationStrategy.ExitScanInfo = exitScanInfo;
        }

        public TradeListView CreateTradeListView()
        {
            return new TradeListView(TradeSimulationStrategy);
        }

        public DailyEquityView CreateDailyEquityView()
        {
            return new DailyEquityView(TradeSummaryStrategy);
        }

        public TradeSummaryView CreateTradeSummaryView()
        {
            return new TradeSummaryView(TradeSummaryStrategy);
        }

        public NextBarCandleView CreateNextBarCandleView()
        {
            return new NextBarCandleView(HistogramStrategy);
        }
    }
}

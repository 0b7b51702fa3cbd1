using System.Data;
using JalveVel.Reports;

namespace JalveVel.Edge.DataProviders
{
    /// <summary>
    /// The daily equity of a trade simulation for the Daily Equity view: a row a date with the
    /// columns Date, Equity Close, Max Open Trades, Cumulative Return % and Drawdown % (the view
    /// adds its comparison columns).
    /// </summary>
    public class DailyEquityStrategy : Strategy
    {
        public DailyEquityStrategy(TradeSimulationStrategy requiredStrategy)
            : base(requiredStrategy)
        {
        }

        private TradeSimulationStrategy TradeSimulationStrategy
        {
            get { return RequiredStrategy as TradeSimulationStrategy; }
        }

        public DataTable Results { get; private set; }

        public double StartingEquity
        {
            get { return TradeSimulationStrategy?.TradeSimulationSettings?.StartingEquity ?? 0; }
        }

        protected override void Execute()
        {
            base.Execute();
            Results = TradeSimulationStrategy.DailyEquity?.Copy();
        }
    }
}

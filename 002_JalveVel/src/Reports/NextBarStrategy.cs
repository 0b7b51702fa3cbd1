/*
 * Turns the trade list of the required TradeSimulationStrategy into one candle per trade, measured
 * in percent of the entry price. Open is 0, close is the trade's result, and high and low come
 * from the highest high and lowest low; shorts are mirrored so higher values mean more profit for
 * both sides. Execute resets all outputs and then appends to the open, high, low, close, date,
 * volume and trade lists in one pass, so index i in each list refers to the same trade. The lists
 * are exposed by reference to consumers such as HistogramStrategy and the candle view.
 */
using System;
using JalveVel.Edge;
using System.Collections.Generic;

namespace JalveVel.Reports
{
    internal class NextBarStrategy : Strategy
    {
        private List<double> opens = new List<double>();
        private List<double> highs = new List<double>();
        private List<double> lows = new List<double>();
        private List<double> closes = new List<double>();
        private List<double> volumes = new List<double>();
        private List<System.DateTime> dates = new List<System.DateTime>();
        /// <summary>
        /// Kept in the same order as the candle lists, so a chart index maps back to its trade.
        /// </summary>
        protected List<TradeListItem> tradeItems;

        public List<double> Opens
        {
            get { return opens; }
        }

        public List<double> Highs
        {
            get { return highs; }
        }

        public List<double> Lows
        {
            get { return lows; }
        }

        public List<double> Closes
        {
            get { return closes; }
        }

        public List<double> Volumes
        {
            get
            { return volumes; }
        }

        public List<System.DateTime> Dates
        {
            get
            { return dates; }
        }

        public List<TradeListItem> TradeItems
        {
            get { return tradeItems; }
        }

        internal NextBarStrategy(TradeSimulationStrategy requiredStrategy)
            : base(requiredStrategy)
        {
            InitializeOutputs();
        }

        internal TradeSimulationStrategy TradeSimulationStrategy
        {
            // Null when RequiredStrategy holds another type.
            get { return this.RequiredStrategy as TradeSimulationStrategy; }
        }
        private void InitializeOutputs()
        {
            this.opens = new List<double>();
            this.highs = new List<double>();
            this.lows = new List<double>();
            this.closes = new List<double>();
            this.volumes = new List<double>();
            this.dates = new List<System.DateTime>();
            this.tradeItems = new List<TradeListItem>();
        }

        protected override void Execute()
        {
            base.Execute();

            // Resetting first means a run with no trades leaves empty lists rather than the
            // previous run's data.
            InitializeOutputs();

            List<TradeListItem> trades = this.TradeSimulationStrategy.TradeList; //Need the TradeSimulationStrategy.TradeList since the NextBarPerformance items don't have the Mfe Mae info

            int total = trades.Count;

            if (trades != null && trades.Count > 0)
            {
                opens = new List<double>(total);
                highs = new List<double>(total);
                lows = new List<double>(total);
                closes = new List<double>(total);
                dates = new List<System.DateTime>(total);

                // Reports about every twentieth trade: 45 trades give skip 2 and reports at counts
                // 2, 4, ... 44, as whole-number percentages of 100*count/total.
                var skip = Math.Max(total / 20,1);

                int count = 1;
                // Results within 1e-12 of zero are snapped to exactly 0 to remove rounding noise
                // from the division.
                double tolerance = .000000000001;

                foreach (TradeListItem item in trades)
                {
                    double tempOpen = 0;
                    // Example: entry 50 and exit 55 give about 10, and exit 45 gives about -10.
                    double tempClose = 100 * (item.ExitPrice / item.EntryPrice) - 100;
                    if (Math.Abs(tempClose) < tolerance)
                    {
                        tempClose = 0;
                    }

                    double tempMFE = 100 * (item.HighestHigh / item.EntryPrice) - 100;
                    if (Math.Abs(tempMFE) < tolerance)
                    {
                        tempMFE = 0;
                    }

                    // A zero highest high is treated as having no excursion data, so the high
                    // falls back to the larger of the open 0 and the close; a close of -3 gives 0.
                    if (item.HighestHigh == 0)
                    {
                        tempMFE = Math.Max(tempOpen, tempClose);
                    }

                    double tempMAE = 100 * (item.LowestLow / item.EntryPrice) - 100;
                    if (Math.Abs(tempMAE) < tolerance)
                    {
                        tempMAE = 0;
                    }

                    // Likewise, with no lowest low a close of 4 gives a low of 0.
                    if (item.LowestLow == 0)
                    {
                        tempMAE = Math.Min(tempOpen, tempClose);
                    }

                    double tempHigh = 0;
                    double tempLow = 0;
                    double tempOpenPrice = 0;

                    // Short example: entry 100, exit 90, highest high 104 and lowest low 85 give a
                    // close of +10, a high of -(-15) = 15 and a low of -(4) = -4.
                    if (item.Side == Side.Long)
                    {
                        tempHigh = tempMFE;
                        tempLow = tempMAE;
                        tempOpenPrice = tempClose;
                    }
                    else
                    {
                        tempHigh = -(tempMAE);
                        tempLow = -(tempMFE);
                        tempOpenPrice = -tempClose;
                    }

                    this.opens.Add(tempOpen);
                    // The stored close is the side-adjusted result, which is what
                    // HistogramStrategy bins.
                    this.closes.Add(tempOpenPrice);
                    this.highs.Add(tempHigh);
                    this.lows.Add(tempLow);
                    this.dates.Add(item.ExitDate);
                    // Volume is the same 1000 for every trade.
                    this.volumes.Add(1000);
                    this.tradeItems.Add(item);

                    if (count % skip == 0)
                    {
                        int percentComplete = 100 * count/total;
                        this.ReportProgress(percentComplete, $"P&L Distribution: {percentComplete}%");
                    }

                    count++;
                }
            }
        }
    }
}

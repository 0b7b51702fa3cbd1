/*
 * Compute turns a trade list and a daily equity table into an ordered list of labelled, formatted
 * Statistic rows. It computes the trade statistics first, by splitting the trades on PL into wins
 * and losses. It then computes the equity statistics by walking the "Equity Close" column,
 * starting from the settings' starting equity. Empty input gives zeros, or NaN where a ratio has
 * no meaning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalveVel.Reports
{
    /// <summary>
    /// The statistics of the Trade Summary sheet, worked out from the trade list and the daily
    /// equity: counts and win rate, profits and losses, lengths, excursions, the equity's
    /// growth, drawdown and Sharpe ratio (daily returns over the risk-free rate, annualised over
    /// 252 days). Percentages are fractions.
    /// </summary>
    internal static class TradeSummaryStatistics
    {
        /// <summary>
        /// One output row: a key name, a display label, the value, and a numeric format string such
        /// as "0.00%".
        /// </summary>
        internal sealed class Statistic
        {
            internal string Name;
            internal string Label;
            internal double Value;
            internal string Format;
        }

        internal static List<Statistic> Compute(TradeSimulationSettings settings, List<TradeListItem> trades, DataTable dailyEquity)
        {
            var list = new List<Statistic>();
            // Rows come out in the order of the add calls below, so moving a call moves its row.
            void add(string name, string label, double value, string format) => list.Add(new Statistic { Name = name, Label = label, Value = value, Format = format });
            const string money = "#,##0.00";
            const string pct = "0.00%";
            const string number = "0.00";

            var wins = trades.Where(t => t.PL > 0).ToList();
            // A break-even trade (PL of exactly zero) counts as a loss, so wins and losses always
            // add up to the trade count.
            var losses = trades.Where(t => t.PL <= 0).ToList();
            double grossProfit = wins.Sum(t => t.PL);
            double grossLoss = losses.Sum(t => t.PL);
            // ratio divides an amount by the trade's entry cost and gives 0 when the cost is zero;
            // for example, an MFE of 50 on 10 shares at 20 gives 0.25.
            double cost(TradeListItem t) => t.EntryPrice * t.NumShares;
            double ratio(double a, TradeListItem t) => cost(t) == 0 ? 0 : a / cost(t);
            List<double> mfep = trades.Select(t => ratio(t.MFE, t)).ToList();
            List<double> maep = trades.Select(t => ratio(t.MAE, t)).ToList();

            add("TS_TRADE_COUNT_ALL", "Number of Trades", trades.Count, "0");
            add("TS_TRADE_COUNT_WIN", "Winning Trades", wins.Count, "0");
            add("TS_TRADE_COUNT_LOSS", "Losing Trades", losses.Count, "0");
            add("TS_TRADE_PCT_WIN", "Percent Profitable", trades.Count == 0 ? 0 : (double)wins.Count / trades.Count, pct);
            add("TS_NET_PROFIT", "Total Net Profit", trades.Sum(t => t.PL), money);
            add("TS_GROSS_PROFIT", "Gross Profit", grossProfit, money);
            add("TS_GROSS_LOSS", "Gross Loss", grossLoss, money);
            // Gross loss is zero or negative, so it is negated here; 300 of profit against -100 of
            // loss gives 3. With no loss at all the value is NaN rather than infinity.
            add("TS_PROFIT_FACTOR", "Profit Factor", grossLoss == 0 ? double.NaN : grossProfit / -grossLoss, number);
            add("TS_AVG_PROFIT_ALL", "Avg Trade Net Profit", trades.Count == 0 ? 0 : trades.Average(t => t.PL), money);
            add("ER_FIELD_AVGPROFITPCT_ALL", "Avg Trade Net Profit %", trades.Count == 0 ? 0 : trades.Average(t => ratio(t.PL, t)), pct);
            add("TS_AVG_WIN", "Avg Winning Trade", wins.Count == 0 ? 0 : wins.Average(t => t.PL), money);
            add("TS_AVG_LOSS", "Avg Losing Trade", losses.Count == 0 ? 0 : losses.Average(t => t.PL), money);
            add("TS_LARGEST_WIN", "Largest Winning Trade", wins.Count == 0 ? 0 : wins.Max(t => t.PL), money);
            // Losses hold non-positive PL, so Min picks the deepest loss.
            add("TS_LARGEST_LOSS", "Largest Losing Trade", losses.Count == 0 ? 0 : losses.Min(t => t.PL), money);
            add("TS_TRADE_LENGTH_AVG", "Avg Bars in Trade", trades.Count == 0 ? 0 : trades.Average(t => t.NumBarsInTrade), number);
            add("TS_COMMISSION", "Total Commission", trades.Sum(t => t.Commission), money);
            add("TS_MFEP_AVG", "Avg MFE %", mfep.Count == 0 ? 0 : mfep.Average(), pct);
            add("TS_MFEP_MAX", "Max MFE %", mfep.Count == 0 ? 0 : mfep.Max(), pct);
            add("TS_MFEP_MIN", "Min MFE %", mfep.Count == 0 ? 0 : mfep.Min(), pct);
            add("TS_MAEP_AVG", "Avg MAE %", maep.Count == 0 ? 0 : maep.Average(), pct);
            add("TS_MAEP_MAX", "Max MAE %", maep.Count == 0 ? 0 : maep.Max(), pct);
            add("TS_MAEP_MIN", "Min MAE %", maep.Count == 0 ? 0 : maep.Min(), pct);

            double start = settings.StartingEquity;
            // Rows are read in table order; a null table leaves both lists empty, so the ending
            // equity falls back to the starting equity.
            List<double> equity = dailyEquity == null ? new List<double>() : dailyEquity.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Equity Close"])).ToList();
            List<DateTime> dates = dailyEquity == null ? new List<DateTime>() : dailyEquity.Rows.Cast<DataRow>().Select(r => (DateTime)r["Date"]).ToList();
            double end = equity.Count == 0 ? start : equity[equity.Count - 1];
            // The peak starts at the starting equity, so a dip below it counts as drawdown; start
            // 100, then 120 and 90, gives a peak of 120, a drawdown of 30 and 0.25.
            double peak = start, maxDD = 0, maxDDPct = 0;
            foreach (double e in equity)
            {
                peak = Math.Max(peak, e);
                maxDD = Math.Max(maxDD, peak - e);
                if (peak > 0)
                    maxDDPct = Math.Max(maxDDPct, (peak - e) / peak);
            }
            // This spans the first to the last date in years of 365.25 days; fewer than two dates
            // give 0, which makes CAGR NaN.
            double years = dates.Count < 2 ? 0 : (dates[dates.Count - 1] - dates[0]).TotalDays / 365.25;
            var returns = new List<double>();
            // Returns chain from the starting equity, so start 100 then 110 and 99 gives 0.10 and
            // -0.10; a zero previous value skips that day's return.
            double previous = start;
            foreach (double e in equity)
            {
                if (previous != 0)
                    returns.Add(e / previous - 1);
                previous = e;
            }
            double sharpe = double.NaN;
            if (returns.Count > 1)
            {
                // The annual rate is a percentage turned into a daily fraction; 5 gives 0.05/252.
                // Because r - rf - mean equals r minus the raw mean, sd is the sample deviation of
                // the raw returns.
                double rf = settings.RiskFreeRateOfReturn / 100.0 / 252.0;
                double mean = returns.Average() - rf;
                double sd = Math.Sqrt(returns.Sum(r => (r - rf - mean) * (r - rf - mean)) / (returns.Count - 1));
                sharpe = sd == 0 ? double.NaN : mean / sd * Math.Sqrt(252);
            }

            add("TS_STARTING_EQUITY", "Starting Equity", start, money);
            add("TS_ENDING_EQUITY", "Ending Equity", end, money);
            // CAGR is NaN when there is no time span or either equity is not positive, which keeps
            // Pow away from a non-positive base.
            add("TS_TOTAL_RETURN_PCT", "Total Return %", start == 0 ? 0 : end / start - 1, pct);
            add("TS_CAGR", "Annual Return % (CAGR)", years <= 0 || start <= 0 || end <= 0 ? double.NaN : Math.Pow(end / start, 1 / years) - 1, pct);
            // Drawdowns are stored negated so they read as losses.
            add("TS_MAX_DRAWDOWN", "Max Drawdown", -maxDD, money);
            add("TS_MAX_DRAWDOWN_PCT", "Max Drawdown %", -maxDDPct, pct);
            add("TS_SHARPE", "Sharpe Ratio", sharpe, number);
            add("TS_MAX_OPEN_TRADES", "Max Open Trades", dailyEquity == null || dailyEquity.Rows.Count == 0 ? 0 : dailyEquity.Rows.Cast<DataRow>().Max(r => Convert.ToDouble(r["Max Open Trades"])), "0");
            return list;
        }
    }
}

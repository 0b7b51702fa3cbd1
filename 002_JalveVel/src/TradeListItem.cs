using System;
using JalveVel.Edge;

namespace JalveVel
{
    /// <summary>
    /// Why a simulated trade was closed.
    /// </summary>
    public enum TradeExitReason
    {
        None,
        HoldPeriod,
        ExitEvent,
        StopLoss,
        ProfitTarget,
        TrailingStop,
        FirstProfitableOpen,
        FirstUnprofitableOpen,
        FirstProfitableClose,
        FirstUnprofitableClose,
        MaxHoldBars,
        RiskOff,
        LastBar
    }

    /// <summary>
    /// One trade of a simulation's trade list: the symbol and side, the entry and exit, the
    /// shares, the costs and result, and the best and worst prices reached while it was open
    /// (HighestHigh, LowestLow; MFE and MAE are the favourable and adverse excursions in dollars,
    /// both as positive amounts).
    /// NumTrades is the number of fills the row stands for (more than one when duplicates were
    /// scaled into one position).
    /// </summary>
    public class TradeListItem
    {
        public string Symbol { get; set; }
        public Side Side { get; set; }
        public DateTime EntryDate { get; set; }
        public double EntryPrice { get; set; }
        public DateTime ExitDate { get; set; }
        public double ExitPrice { get; set; }
        public double NumShares { get; set; }
        public int NumBarsInTrade { get; set; }
        public int NumTrades { get; set; } = 1;
        public double Commission { get; set; }
        public double PL { get; set; }
        public double MFE { get; set; }
        public double MAE { get; set; }
        public double HighestHigh { get; set; }
        public double LowestLow { get; set; }
        public TradeExitReason ExitReason { get; set; }
        public string ExitReasonText { get; set; }

        /// <summary>The result as a percentage of the money put in (commission included).</summary>
        public double PLPercent
        {
            get { return EntryPrice == 0 || NumShares == 0 ? 0 : 100 * PL / (EntryPrice * NumShares); }
        }

        public override string ToString()
        {
            return $"{Side} {Symbol} {EntryDate:yyyy-MM-dd} {EntryPrice} -> {ExitDate:yyyy-MM-dd} {ExitPrice} ({ExitReasonText})";
        }
    }
}

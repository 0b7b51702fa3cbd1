using System;
using JalveVel.Edge;
using JalveVel.Edge.Selectors;
using JalveVel.Reports.Stop;

namespace JalveVel.Reports
{
    /// <summary>
    /// Everything a trade simulation runs with: the entry and exit rules, the stops and targets,
    /// the position sizing, the costs and the market timing model. The scripts are named by their
    /// formula strings; the rank selectors by their RankSelectorSerializer text. The page writes
    /// it with GetControlValues, Properties.TradeSimulationSettings keeps it between sessions and
    /// the Simulation Settings sheet of a simulation workbook records it.
    /// </summary>
    [Serializable]
    public class TradeSimulationSettings : StrategySettings
    {
        public string Tag { get; set; } = string.Empty;

        // Symbols and dates
        public bool UseSymbolList { get; set; }
        public string SymbolListName { get; set; } = string.Empty;
        public bool UseSimulationDates { get; set; }
        public DateTime SimulationStartDate { get; set; } = DateTime.Today.AddYears(-1);
        public DateTime SimulationEndDate { get; set; } = DateTime.Today;

        /// <summary>No trade is entered after this date; DateTime.MaxValue for no cut-off.</summary>
        public DateTime EntryCutOffDate { get; set; } = DateTime.MaxValue;

        // Entries
        public string EntryScript { get; set; } = string.Empty;
        public string EntryRankSelector { get; set; } = string.Empty;
        public bool UseScriptedEntryAndExitScript { get; set; }
        public string ScriptedEntryExitScript { get; set; } = string.Empty;
        public Side Side { get; set; } = Side.Long;
        public TradeBar EntryBarAndPrice { get; set; } = TradeBar.NextOpen;
        public RelativePrice EntryConditionRelativePrice { get; set; } = RelativePrice.Higher;
        public BarComponent ConditionComponent { get; set; } = BarComponent.Open;
        public double ConditionPct { get; set; }

        // Exits
        public string ExitScript { get; set; } = string.Empty;
        public string ExitRankSelector { get; set; } = string.Empty;
        public TradeExitCondition ExitType { get; set; } = TradeExitCondition.StopsOnly;
        public int HoldPeriod { get; set; } = 5;
        public TradeBar ExitBarAndPrice { get; set; } = TradeBar.NextOpen;
        public bool ExitOnLastBar { get; set; } = true;

        // Stops and targets
        public bool UseFirstProfitableOpenStop { get; set; }
        public bool UseFirstUnprofitableOpenStop { get; set; }
        public bool UseFirstProfitableCloseStop { get; set; }
        public bool UseFirstUnprofitableCloseStop { get; set; }
        public bool UsePriceStopLoss { get; set; }
        public double PriceStop { get; set; }
        public bool UsePercentageStopLoss { get; set; }
        public double PercentageStop { get; set; }
        public bool UseProfitPriceStop { get; set; }
        public double ProfitPriceStop { get; set; }
        public bool UseProfitPercentageStop { get; set; }
        public double ProfitPercentageStop { get; set; }
        public bool UseTrailingHighStopLoss { get; set; }
        public double TrailingHighPercentage { get; set; }
        public bool UseMaxHoldBarsStop { get; set; }
        public int MaxHoldBarsStop { get; set; } = 10;
        public bool UseStopScript { get; set; }
        public string StopScript { get; set; } = string.Empty;
        public bool UseTargetScript { get; set; }
        public string TargetScript { get; set; } = string.Empty;

        // Position sizing
        public bool UseOnlyAvailableEquity { get; set; } = true;
        public bool UseDollarsPerTrade { get; set; } = true;
        public int DollarsPerTrade { get; set; } = 10000;
        public bool UseSharesPerTrade { get; set; }
        public int SharesPerTrade { get; set; } = 100;
        public bool UsePctEquityPerTrade { get; set; }
        public double PctEquityPerTrade { get; set; } = 1;
        public bool UseEventWeight { get; set; }
        public double StartingEquity { get; set; } = 100000;
        public bool UseMaxOpenPostions { get; set; }
        public int MaxPositions { get; set; } = 10;
        public double CommissionPerSide { get; set; }
        public bool AllowDuplicates { get; set; }
        public bool ScaleInDuplicates { get; set; }
        public int ScaleInPercentage1 { get; set; }
        public int ScaleInPercentage2 { get; set; }
        public int ScaleInPercentage3 { get; set; }
        public int ScaleInPercentage4 { get; set; }
        public int ScaleInPercentage5 { get; set; }

        // Reporting
        public double RiskFreeRateOfReturn { get; set; }
        public string ComparisonSymbol { get; set; } = string.Empty;

        // Market timing
        public bool UseRiskOffRule { get; set; }
        public RiskOffSettings RiskOffSettings { get; set; } = new RiskOffSettings();

        /// <summary>
        /// The entry script from the scan's series selector: a chart script selector's formula
        /// string, any other selector's settings text.
        /// </summary>
        public void SetEntryScript(SeriesSelector selector)
        {
            EntryScript = selectorText(selector);
        }

        public void SetExitScript(SeriesSelector selector)
        {
            ExitScript = selectorText(selector);
        }

        public void SetEntryRankSelector(EventSelector selector)
        {
            EntryRankSelector = RankSelectorSerializer.Serialize(selector) ?? string.Empty;
        }

        public void SetExitRankSelector(EventSelector selector)
        {
            ExitRankSelector = RankSelectorSerializer.Serialize(selector) ?? string.Empty;
        }

        /// <summary>
        /// The percentage of a full position the n-th added duplicate (1 to 5) is bought with
        /// when duplicates scale in; 0 beyond the fifth.
        /// </summary>
        internal int ScaleInPercentage(int n)
        {
            switch (n)
            {
                case 1: return ScaleInPercentage1;
                case 2: return ScaleInPercentage2;
                case 3: return ScaleInPercentage3;
                case 4: return ScaleInPercentage4;
                case 5: return ScaleInPercentage5;
                default: return 0;
            }
        }

        private static string selectorText(SeriesSelector selector)
        {
            if (selector is ChartScriptSelector chartScript)
                return chartScript.ScanFormulaString ?? string.Empty;
            return RankSelectorSerializer.Serialize(selector) ?? string.Empty;
        }
    }
}

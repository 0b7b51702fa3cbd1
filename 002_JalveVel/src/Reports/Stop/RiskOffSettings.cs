using System.Collections.Generic;

namespace JalveVel.Reports.Stop
{
    /// <summary>
    /// The market timing model of a simulation: a chart script run on the trigger symbol whose
    /// first output above zero marks a risk-off bar. On a risk-off bar the open positions (the
    /// excluded symbols aside) are closed at the close and no new trades are entered.
    /// </summary>
    public class RiskOffSettings
    {
        public bool Enabled { get; set; }

        public string ScriptName { get; set; } = string.Empty;

        public string TriggerSymbol { get; set; } = string.Empty;

        public List<string> ExcludedSymbols { get; set; } = new List<string>();

        public RiskOffReentryMode ReentryMode { get; set; } = RiskOffReentryMode.IfRiskOffStoppedTradeElseBackByN;
    }
}

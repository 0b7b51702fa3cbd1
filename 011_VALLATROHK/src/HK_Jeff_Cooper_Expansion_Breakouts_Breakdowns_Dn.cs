/*
 * Uses the same score as the combined breakout and breakdown formula: 1 for a 40-bar new high on a
 * range wider than the prior 9 bars, -1 for a 40-bar new low on such a range, and 0 otherwise.
 * Only the bars scoring -1 are returned, as a red event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_Expansion_Breakouts_Breakdowns_Dn : FormulaBase
    {
        public HK_Jeff_Cooper_Expansion_Breakouts_Breakdowns_Dn()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Con1H = H > REF(HHV(H, 40), 1);
            Con1H.Name = "Con1H";
            FormulaData Con1L = L < REF(LLV(L, 40), 1);
            Con1L.Name = "Con1L";
            // The range test is shared by both directions and compares the bar with the 9 bars
            // before it.
            FormulaData Con1RE = H - L > REF(HHV(H - L, 9), 1);
            Con1RE.Name = "Con1RE";
            FormulaData sys = IF(Con1H & Con1RE, 1,
                      IF(Con1L & Con1RE, -1,
                      0));
            sys.Name = "Sys";
            sys.SetAttrs("Width2,ColorBlack");
            // A bar that makes both a new high and a new low scores 1, because the breakout test
            // comes first, so that bar is not flagged here.
            FormulaData Dn = sys < 0;
            Dn.Name = "Event";
            Dn.SetAttrs("width2,ColorRed");
            return new FormulaPackage(new[] { Dn }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

/*
 * Uses the same score as the combined breakout and breakdown formula: 1 for a 40-bar new high on a
 * range wider than the prior 9 bars, -1 for a 40-bar new low on such a range, and 0 otherwise.
 * Only the bars scoring 1 are returned, as a green event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_Expansion_Breakouts_Breakdowns_Up : FormulaBase
    {
        public HK_Jeff_Cooper_Expansion_Breakouts_Breakdowns_Up()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The window is shifted back one bar so the current high is compared only with earlier
            // highs.
            FormulaData Con1H = H > REF(HHV(H, 40), 1);
            Con1H.Name = "Con1H";
            FormulaData Con1L = L < REF(LLV(L, 40), 1);
            Con1L.Name = "Con1L";
            FormulaData Con1RE = H - L > REF(HHV(H - L, 9), 1);
            Con1RE.Name = "Con1RE";
            FormulaData sys = IF(Con1H & Con1RE, 1,
                      IF(Con1L & Con1RE, -1,
                      0));
            sys.Name = "Sys";
            sys.SetAttrs("Width2,ColorBlack");
            // The breakout test takes precedence, so a bar that also makes a new low is still
            // flagged here.
            FormulaData Up = sys > 0;
            Up.Name = "Event";
            Up.SetAttrs("width2,ColorGreen");
            return new FormulaPackage(new[] { Up }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

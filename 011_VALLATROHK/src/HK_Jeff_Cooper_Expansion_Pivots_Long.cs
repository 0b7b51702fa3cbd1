/*
 * Flags bars that meet three tests at once. The range must be wider than any of the prior 9 bars,
 * this bar or the previous one must straddle the 50-bar moving average of closes, and the close
 * must have crossed above that average on this bar or the bar before. The result is one green
 * event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_Expansion_Pivots_Long : FormulaBase
    {
        public HK_Jeff_Cooper_Expansion_Pivots_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Con1RE = H - L > REF(HHV(H - L, 9), 1);
            Con1RE.Name = "Con1RE";
            FormulaData Con2 = HIGH > MA(CLOSE, 50) & LOW < MA(CLOSE, 50);
            Con2.Name = "Con2";
            // The same straddle test applied to the previous bar, against the previous bar's
            // average.
            FormulaData Con2R = REF(HIGH, 1) > REF(MA(CLOSE, 50), 1) & REF(LOW, 1) < REF(MA(CLOSE, 50), 1);
            Con2R.Name = "Con2R";
            // BARSSINCE is 0 on the crossing bar and 1 on the bar after it, so either bar
            // qualifies.
            FormulaData Con3 = BARSSINCE(CROSSABOVE(CLOSE, MA(CLOSE, 50))) <= 1;
            Con3.Name = "Con3";
            // Con2 | Con2R counts only once, so the total reaches 3 only when all three groups
            // pass.
            FormulaData n = Con1RE + (Con2 | Con2R) + Con3 == 3;
            n.Name = "Event";
            n.SetAttrs("width2,colorGreen");
            return new FormulaPackage(new[] { n }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

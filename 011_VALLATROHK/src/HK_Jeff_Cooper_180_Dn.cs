/*
 * Flags bars where the previous bar closed in the top quarter of its range and the current bar
 * closes in the bottom quarter of its own range. The current close must also be below both its
 * 50-bar and 10-bar simple averages. Run builds each test as a per-bar series and returns one red
 * "Event" series that holds only where all four tests pass.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_180_Dn : FormulaBase
    {
        public HK_Jeff_Cooper_180_Dn()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Rng = HIGH - LOW;
            Rng.Name = "Rng";
            FormulaData Rng1 = REF(HIGH, 1) - REF(LOW, 1);
            Rng1.Name = "Rng1";
            // The previous close must be above the previous low plus 75% of the previous range;
            // with low 10 and high 14 the threshold is 13.
            FormulaData C1Dn = REF(CLOSE, 1) > REF(LOW, 1) + Rng1 * 0.75;
            C1Dn.Name = "C1Dn";
            FormulaData C2Dn = CLOSE < LOW + Rng * 0.25;
            C2Dn.Name = "C2Dn";
            FormulaData C3Dn = CLOSE < SMA(CLOSE, 50);
            C3Dn.Name = "C3Dn";
            FormulaData C4Dn = CLOSE < SMA(CLOSE, 10);
            C4Dn.Name = "C4Dn";
            // The four tests are summed and compared with 4, counting a passing test as 1, so the
            // event needs every test to pass on the same bar.
            FormulaData Dn = C1Dn + C2Dn + C3Dn + C4Dn == 4;
            Dn.Name = "Event";
            Dn.SetAttrs("width2,ColorRed");
            return new FormulaPackage(new[] { Dn }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

/*
 * Flags bars where the previous bar closed in the bottom quarter of its range and the current bar
 * closes in the top quarter of its own range. The current close must also be above both its 50-bar
 * and 10-bar simple averages. Run builds each test as a per-bar series and returns one green
 * "Event" series that holds only where all four tests pass.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_180_Up : FormulaBase
    {
        public HK_Jeff_Cooper_180_Up()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Rng = HIGH - LOW;
            Rng.Name = "Rng";
            FormulaData Rng1 = REF(HIGH, 1) - REF(LOW, 1);
            Rng1.Name = "Rng1";
            // The previous close must be below the previous low plus 25% of the previous range;
            // with low 10 and high 14 the threshold is 11.
            FormulaData C1Up = REF(CLOSE, 1) < REF(LOW, 1) + Rng1 * 0.25;
            C1Up.Name = "C1UP";
            FormulaData C2Up = CLOSE > LOW + Rng * 0.75;
            C2Up.Name = "C2Up";
            FormulaData C3Up = CLOSE > SMA(CLOSE, 50);
            C3Up.Name = "C3Up";
            FormulaData C4Up = CLOSE > SMA(CLOSE, 10);
            C4Up.Name = "C4Up";
            // The sum reaches 4 only when all four tests pass on the same bar.
            FormulaData Up = C1Up + C2Up + C3Up + C4Up == 4;
            Up.Name = "Event";
            Up.SetAttrs("width2,ColorGreen");
            return new FormulaPackage(new[] { Up }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

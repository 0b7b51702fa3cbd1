/*
 * Flags bars that open and close in the top quarter of their own range while making a low below
 * the lowest low of the previous 10 bars. The result is one green event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_Lizards_Long : FormulaBase
    {
        public HK_Jeff_Cooper_Lizards_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Rng = HIGH - LOW;
            Rng.Name = "Rng";
            // With low 20 and high 24 the threshold is 23, so both open and close must be above
            // 23.
            FormulaData Con1 = OPEN > LOW + Rng * 0.75;
            Con1.Name = "Con1";
            FormulaData Con2 = CLOSE > LOW + Rng * 0.75;
            Con2.Name = "Con2";
            // REF shifts the 10-bar window back one bar so the current low is not part of it.
            FormulaData Con3 = LOW < REF(LLV(LOW, 10), 1);
            Con3.Name = "Con3";
            FormulaData n = Con1 + Con2 + Con3 == 3;
            n.Name = "Event";
            n.SetAttrs("width2,colorGreen");
            return new FormulaPackage(new[] { n }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

/*
 * Flags bars that open and close in the bottom quarter of their own range while making a high
 * above the highest high of the previous 10 bars. The result is one red event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jeff_Cooper_Lizards_Short : FormulaBase
    {
        public HK_Jeff_Cooper_Lizards_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Rng = HIGH - LOW;
            Rng.Name = "Rng";
            // With low 20 and high 24 the threshold is 21, so both open and close must be below
            // 21.
            FormulaData Con1 = OPEN < LOW + Rng * 0.25;
            Con1.Name = "Con1";
            FormulaData Con2 = CLOSE < LOW + Rng * 0.25;
            Con2.Name = "Con2";
            // The 10-bar window is shifted back one bar so the current high is not compared with
            // itself.
            FormulaData Con3 = HIGH > REF(HHV(HIGH, 10), 1);
            Con3.Name = "Con3";
            FormulaData n = Con1 + Con2 + Con3 == 3;
            n.Name = "Event";
            n.SetAttrs("width2,colorRed");
            return new FormulaPackage(new[] { n }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

/*
 * Reads the BongoUp output of the Bongo formula on the weekly cycle through FML. It plots a blue 1
 * on bars where that value equals 1, and 0 elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bongo_Weekly_Up : FormulaBase
    {
        public HK_Bongo_Weekly_Up()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var WeeklyUp = FML(DP, "Bongo[BongoUp]#WEEK1"); WeeklyUp.Name = "WeeklyUp";
            var Plot = IF(WeeklyUp == 1, 1, 0); Plot.Name = "Plot"; Plot.SetAttrs("ColorBlue");

            // Unlike the other three Bongo formulas, this package holds only Plot and not the raw
            // source series.
            return new FormulaPackage(new FormulaData[] { Plot }, "");
        }
        public override string LongName => "";
        public override string Description => "";
    }
}

/*
 * Reads the BongoUp output of the Bongo formula on the daily cycle through FML. It then plots a
 * blue 1 on bars where that value equals 1, and 0 on every other bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bongo_Daily_Up : FormulaBase
    {
        public HK_Bongo_Daily_Up()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var DailyUp = FML(DP, "Bongo[BongoUp]#DAY1"); DailyUp.Name = "DailyUp";
            // Only an exact match of 1 maps to 1; every other value maps to 0.
            var Plot = IF(DailyUp == 1, 1, 0); Plot.Name = "Plot"; Plot.SetAttrs("ColorBlue");

            return new FormulaPackage(new FormulaData[] { DailyUp, Plot }, "");
        }
        public override string LongName => "";
        public override string Description => "";
    }
}

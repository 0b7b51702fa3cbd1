/*
 * Reads the BongoDn output of the Bongo formula on the weekly cycle through FML. It plots a red 1
 * on bars where that value equals 1, and 0 elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bongo_Weekly_Dn : FormulaBase
    {
        public HK_Bongo_Weekly_Dn()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // The #WEEK1 suffix requests the weekly cycle, where the daily versions of this
            // formula use #DAY1.
            var WeeklyDn = FML(DP, "Bongo[BongoDn]#WEEK1"); WeeklyDn.Name = "WeeklyDn";
            var Plot = IF(WeeklyDn == 1, 1, 0); Plot.Name = "Plot"; Plot.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { WeeklyDn, Plot }, "");
        }
        public override string LongName => "";
        public override string Description => "";
    }
}

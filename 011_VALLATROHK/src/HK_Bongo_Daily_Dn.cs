/*
 * Reads the BongoDn output of the Bongo formula on the daily cycle through FML. It then plots a
 * red 1 on bars where that value equals 1, and 0 on all other bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bongo_Daily_Dn : FormulaBase
    {
        public HK_Bongo_Daily_Dn()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var DailyDn = FML(DP, "Bongo[BongoDn]#DAY1"); DailyDn.Name = "DailyDn";
            // Any value from the source other than exactly 1 becomes 0 here, so the plot is
            // strictly binary.
            var Plot = IF(DailyDn == 1, 1, 0); Plot.Name = "Plot"; Plot.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { DailyDn, Plot }, "");
        }
        public override string LongName => "";
        public override string Description => "";
    }
}

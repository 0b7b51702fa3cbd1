/*
 * Runs the GreenCandleLow formula through FML, adding a weekly suffix, and returns its result as a
 * single series named Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_GreenCandleLow_WKLY : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The target is named by its category and class, "HK.HK_HA_GreenCandleLow". The part
            // after # goes along with it. Renaming that class or category stops this lookup from
            // matching it.
            FormulaData weeklySignal = this.FML("HK.HK_HA_GreenCandleLow#WEEK1");
            weeklySignal.Name = "Event";
            return new FormulaPackage(new FormulaData[1]
            {
                weeklySignal
            }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

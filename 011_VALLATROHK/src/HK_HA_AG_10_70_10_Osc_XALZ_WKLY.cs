/*
 * Returns the XALZ event series, looked up by name with a #WEEK1 suffix, under the name Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_10_70_10_Osc_XALZ_WKLY : FormulaBase
    {

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The string spells out HK. plus the XALZ class name, so renaming that class puts this
            // text out of step.
            FormulaData XALZ = FML("HK.HK_HA_AG_10_70_10_Osc_XALZ#WEEK1");
            // Renamed so the output carries the same series name as the XALZ event.
            XALZ.Name = "Event";
            return new FormulaPackage(new FormulaData[] { XALZ }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
    }
}

/*
 * Republishes the Event series of HK_HA_AG_5_17_5_Osc_BullFall evaluated with the WEEK1 suffix,
 * under the same Event name.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_17_5_Osc_BullFall_WKLY : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_HA_AG_5_17_5_Osc_BullFall_WKLY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The target is looked up by its namespace-qualified class name held in a string, so
            // renaming or moving that class breaks this reference with no compile error.
            FormulaData weeklyEvent = FML("HK.HK_HA_AG_5_17_5_Osc_BullFall#WEEK1");
            weeklyEvent.Name = "Event";
            return new FormulaPackage(new FormulaData[] { weeklyEvent }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

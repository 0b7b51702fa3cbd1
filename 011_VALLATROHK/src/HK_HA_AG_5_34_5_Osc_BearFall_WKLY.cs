/*
 * Returns as Event the output of the BearFall formula, fetched through FML with a #WEEK1 suffix.
 * The string holds the category and class name, so renaming that class means updating this string
 * to match.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_BearFall_WKLY : FormulaBase
    {
        public HK_HA_AG_5_34_5_Osc_BearFall_WKLY()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Event = FML("HK.HK_HA_AG_5_34_5_Osc_BearFall#WEEK1"); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    };
}

/*
 * Returns one series, Event, taken from FML("HK.HK_HA_AG_5_34_5_Osc_XAD#WEEK1"). Before the dot,
 * that text holds the XAD formula's UserCategory value, and after it comes that formula's class
 * name with a #WEEK1 suffix.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_XAD_WKLY : FormulaBase
    {
        public HK_HA_AG_5_34_5_Osc_XAD_WKLY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            var Event = FML("HK.HK_HA_AG_5_34_5_Osc_XAD#WEEK1"); Event.Name = "Event";


            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}

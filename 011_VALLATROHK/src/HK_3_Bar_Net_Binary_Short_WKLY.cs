/*
 * Reruns HK.HK_3_Bar_Net_Binary_Short on weekly bars through FML and returns its result, renamed
 * Event, as the only output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Bar_Net_Binary_Short_WKLY : FormulaBase
    {
        public HK_3_Bar_Net_Binary_Short_WKLY()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			// The '#Week1' suffix sets the period; the part before it names the formula whose
			// output is taken.
			FormulaData Event = FML("HK.HK_3_Bar_Net_Binary_Short#Week1");
			Event.Name = "Event";
			
            return new FormulaPackage(new[] { Event }, "");
        }
		
		public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}

/*
 * Exposes the up-event formula at weekly resolution by calling it through FML and passing its
 * series through under the name Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class ElderImpulseUp_WKLY : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public ElderImpulseUp_WKLY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // #WEEK1 runs LANDERA.ElderImpulseUp on weekly bars instead of the chart's own
            // period.
            FormulaData Event = FML("HK.ElderImpulseUp#WEEK1");

            // The result is the called formula's series as returned; this wrapper adds no
            // condition of its own.
            Event.Name = "Event";

            return new FormulaPackage(new[] 
				{
                    Event,
                },
                "");
        }
    }
}

/*
 * Wraps the down-event formula so it can be requested at weekly resolution, returning its result
 * unchanged under the name Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class ElderImpulseDn_WKLY : FormulaBase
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

        public ElderImpulseDn_WKLY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // #WEEK1 evaluates LANDERA.ElderImpulseDn on weekly bars; result follows the weekly
            // cross, not the daily one.
            FormulaData Event = FML("HK.ElderImpulseDn#WEEK1");

            // Naming the output Event gives this wrapper the same series name as the formula it
            // calls, which also labels its output Event.
            Event.Name = "Event";

            return new FormulaPackage(new[] 
				{
                    Event,
                },
                "");
        }
    }
}

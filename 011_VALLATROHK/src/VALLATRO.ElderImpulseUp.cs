/*
 * Produces a one-bar event from the Up output of the formula referenced as HK.ElderImpulse. It
 * fires on the bar where that output switches on and returns a single series named Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class ElderImpulseUp : FormulaBase
    {
        public override string LongName
        {
            get { return "ElderImpulseUp"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public ElderImpulseUp()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Triggers once when the Up flag of LANDERA.ElderImpulse crosses above 0.5, the
            // switch from 0 to 1.
            FormulaData Event = CROSS(FML("HK.ElderImpulse()[Up]"), 0.5);


            // A run of consecutive Up bars yields one event at its start, because the output must
            // drop to 0.5 or below before it can cross again.
            Event.Name = "Event";

            return new FormulaPackage(new[] 
				{
                    Event,
                },
                "");
        }
    }
}

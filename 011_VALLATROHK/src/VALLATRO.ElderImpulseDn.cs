/*
 * Turns the Down output of the formula referenced as HK.ElderImpulse into a single-bar event for
 * the bar where that output switches on. The event is returned as one series named Event, with no
 * color attribute.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class ElderImpulseDn : FormulaBase
    {
        public override string LongName
        {
            get { return "ElderImpulseDn"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public ElderImpulseDn()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Fires on the bar the Down output of LANDERA.ElderImpulse rises through 0.5, that is
            // when a 0/1 flag switches on.
            FormulaData Event = CROSS(FML("HK.ElderImpulse()[Down]"), 0.5);


            // Consecutive Down bars produce no further events until the output falls to 0.5 or
            // below and then rises again.
            Event.Name = "Event";

            return new FormulaPackage(new[] 
				{
                    Event,
                },
                "");
        }
    }
}

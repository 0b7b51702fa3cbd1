/*
 * Raises an event on the bar where the slow stochastic line DS crosses above 20. DS is built as in
 * the painted stochastic: K over LB bars, D as its N1-bar MA, and DS as D's N2-bar MA. Only Event
 * is returned; K, D and DS are intermediate series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_Slow_Stochastic_XA20 : FormulaBase
    {
        public double LB;
        public double N1;
        public double N2;

        public HK_Slow_Stochastic_XA20()
        {

            AddParam("LB", "10", "0", "500", "");
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "3", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            K = (CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlue");
            D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorGreen");
            DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorBlack");
            // The 20 level is fixed and not tied to any parameter. A change of level needs a code
            // edit here.
            Event = CROSSABOVE(DS, 20); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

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
        FormulaData K;
        FormulaData D;
        FormulaData DS;
        FormulaData Event;
    }
}

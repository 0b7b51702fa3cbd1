/*
 * Raises an event on the bar where the slow stochastic line DS crosses above 80. K is taken over
 * LB bars, D is its N1-bar MA, and DS is D's N2-bar MA. Only the Event series is returned, so the
 * other lines serve purely as inputs.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_Slow_Stochastic_XA80 : FormulaBase
    {
        public double LB;
        public double N1;
        public double N2;

        public HK_Slow_Stochastic_XA80()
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
            // The level is fixed at 80 and is the only point where this class differs from the
            // 20-level event class.
            Event = CROSSABOVE(DS, 80); Event.Name = "Event"; Event.SetAttrs("Width2,ColorBlue");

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

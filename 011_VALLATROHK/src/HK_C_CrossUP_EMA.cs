/*
 * Marks the bars where the close series C rises above its N1-bar exponential moving average, and
 * returns only that event series, named Event, from Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_C_CrossUP_EMA : FormulaBase
    {
        public double N1;
        public HK_C_CrossUP_EMA()
        {
            // The parameter N1 starts at 7 and may be set to any integer from 0 to 100.
            AddParam("N1", "7", "0", "100", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = EMA(C, N1);
            A.Name = "A";
            FormulaData Event = CROSSABOVE(C, A);
            Event.Name = "Event";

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

/*
 * Emits an Event series that marks the bar on which the close goes from at or below the upper MOBO
 * line to at or above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_MOBO_Breakout : FormulaBase
    {
        public HK_MOBO_Breakout()
        {
       
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The REF(CLOSE, 1) half rebuilds the upper line one bar back, so the previous close
            // is tested against its own bar's line and not today's.
            FormulaData Event = CLOSE  >= SMA(CLOSE, 10) + 0.8 * STD(CLOSE, 10) & REF(CLOSE, 1) <= SMA(REF(CLOSE, 1), 10) + 0.8 * STD(REF(CLOSE, 1), 10);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event });
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

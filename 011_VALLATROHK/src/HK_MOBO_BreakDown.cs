/*
 * Emits an Event series that marks the bar on which the close goes from at or above the lower MOBO
 * line to at or below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_MOBO_BreakDown : FormulaBase
    {
        public HK_MOBO_BreakDown()
        {
                 
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The second condition rebuilds the line from REF(CLOSE, 1), so the previous close is
            // compared with the line as it stood one bar earlier. Both conditions must hold on the
            // same bar.
            FormulaData Event = CLOSE <= SMA(CLOSE, 10) + -0.8 * STD(CLOSE, 10) & REF(CLOSE, 1) >= SMA(REF(CLOSE, 1), 10) + -0.8 * STD(REF(CLOSE, 1), 10);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");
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

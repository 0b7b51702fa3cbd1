/*
 * Flags bars where the close has stayed above the upper band, MA(CLOSE, 50) plus twice STDP(CLOSE,
 * 50), on consecutive bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_BB_Band_SE2 : FormulaBase
	{

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MID = MA(CLOSE, 50);
            MID.Name = "MID";
            FormulaData UPPER = MID + 2 * STDP(CLOSE, 50);
            UPPER.Name = "UPPER";
            FormulaData LOWER = MID - 2 * STDP(CLOSE, 50);
            LOWER.Name = "LOWER";
            // If each comparison counts as 1 when true, a two-bar sum above 1 needs both the
            // current and the previous close above UPPER. A single bar above it sums to 1 and
            // gives no event.
            FormulaData Event = SUM(C > UPPER, 2) > 1;
            Event.Name = "Event";
            Event.SetAttrs("ColorDarkRed");            
            return new FormulaPackage(new FormulaData[] { Event });

        }

        public override string LongName
        {
            get { return "Signal"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}

/*
 * Builds a band from MA(CLOSE, 50) plus and minus twice STDP(CLOSE, 50), and returns CROSS(C,
 * UPPER) as a red Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_BB_Band_SE1 : FormulaBase
	{

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MID = MA(CLOSE, 50);
            MID.Name = "MID";
            // The band width scales with STDP. With MID at 100 and STDP at 3, UPPER is 106.
            FormulaData UPPER = MID + 2 * STDP(CLOSE, 50);
            UPPER.Name = "UPPER";
            FormulaData LOWER = MID - 2 * STDP(CLOSE, 50);
            LOWER.Name = "LOWER";
            FormulaData Event = CROSS(C, UPPER);
            Event.Name = "Event";            
            Event.SetAttrs("ColorRed");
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

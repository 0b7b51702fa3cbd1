/*
 * Flags a bullish bar that sets a 20-bar low; the event is 1 only when all three conditions hold
 * on the same bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class GreenCandleLow : FormulaBase
    {
        public override string LongName
        {
            get { return "GCL"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public GreenCandleLow()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // LLV includes the current bar, so this holds only when this bar's low is the lowest
            // of the 20: with earlier lows all at least 50 and this low at 48, LLV is 48 and cond1
            // is 1.
            FormulaData cond1 = LOW <= LLV(LOW, 20);

            cond1.Name = "cond1";

            FormulaData cond2 = CLOSE > REF(LOW, 1);

            cond2.Name = "cond2";

            FormulaData cond3 = CLOSE > OPEN;

            cond3.Name = "cond3";

            FormulaData evast = cond1 & cond2 & cond3;

            evast.Name = "event";

            return new FormulaPackage(new[] 
				{
                    evast,
                },
                "");
        }
    }
}

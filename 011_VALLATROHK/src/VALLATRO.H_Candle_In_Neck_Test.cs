/*
 * Returns the in-neck candle pattern output three ways: raw, raised by one on up candles, and
 * lowered by one on down candles. The direction flags are 1 or 0 from comparing close with open,
 * and they only feed the two adjusted series. On bars where close equals open, both adjusted
 * series equal the raw value.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class H_Candle_In_Neck_Test : FormulaBase
    {
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public H_Candle_In_Neck_Test()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData cUP = CLOSE > OPEN;


            cUP.Name = "UP";

            FormulaData cDown = CLOSE < OPEN;


            cDown.Name = "Down";

            FormulaData cIN = CDL_IN_NECK();

            cIN.Name = "cIN";

            FormulaData cINUp = CDL_IN_NECK() + cUP;

            cINUp.Name = "cINUp";

            FormulaData cINDn = CDL_IN_NECK() - cDown;

            cINDn.Name = "cINDn";

            return new FormulaPackage(new[] 
				{
                    cIN,
                    cINUp,
                    cINDn,
                },
                "");
        }
    }
}

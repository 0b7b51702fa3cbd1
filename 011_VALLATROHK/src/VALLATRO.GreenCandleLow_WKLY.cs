/*
 * Weekly wrapper that returns the green-candle-low event computed on weekly bars, under the series
 * name Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class GreenCandleLow_WKLY : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public GreenCandleLow_WKLY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Weekly version: #WEEK1 evaluates LANDERA.GreenCandleLow on weekly bars.
            FormulaData Event = FML("HK.GreenCandleLow#WEEK1");

            // A weekly bar qualifies only if its low is the lowest of 20 weekly lows, it closes
            // above its open, and it closes above the prior week's low.
            Event.Name = "Event";

            return new FormulaPackage(new[] 
				{
                    Event,
                },
                "");
        }
    }
}

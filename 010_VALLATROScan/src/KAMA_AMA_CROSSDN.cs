/*
 * Builds an AMA and a KAMA from the same three parameters, flags the bars where the two lines
 * cross, and returns only that event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// http://www.tradingmarkets.com/.site/recommended/technical-analysis-stocks-the-perry-kaufman-adaptive-moving-average_-part-2.cfm
/// </summary>
[UserCategory("TASC")]
    public class KAMA_AMA_CROSSDN : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Both averages share N, FASTPERIOD and SLOWPERIOD, so changing one parameter moves
            // both lines. Only KAMA is given the close C explicitly.
            var A = AMA(N, FASTPERIOD, SLOWPERIOD);
            A.Name = "A";
            var K = KAMA(C, N, FASTPERIOD, SLOWPERIOD);
            K.Name = "K";

            // Arguments reversed from the cross-up scan, so the event marks KAMA moving from above
            // to below AMA.
            var Event = CROSS(A, K);
            Event.Name = "event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public double N;
        public double FASTPERIOD;
        public double SLOWPERIOD;

        public KAMA_AMA_CROSSDN()
        {
            // All three parameters accept 0 as a lower bound. N may go as high as 10000, while the
            // two periods stop at 100.
            AddParam("N", "10", "0", "10000", "", FormulaParamType.Num);
            AddParam("FASTPERIOD", "2", "0", "100", "", FormulaParamType.Num);
            AddParam("SLOWPERIOD", "30", "0", "100", "", FormulaParamType.Num);
        }

        public override string LongName => "KAMA Cross down through AMA";

        public override string Description => "From April 2018 TASC magazine article";
    }
}

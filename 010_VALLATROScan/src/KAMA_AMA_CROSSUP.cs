/*
 * Builds an AMA and a KAMA from the same three parameters, flags the bars where KAMA crosses the
 * AMA, and returns only that event series.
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
    public class KAMA_AMA_CROSSUP : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Both averages share N, FASTPERIOD and SLOWPERIOD, so one parameter change moves both
            // lines. Only KAMA receives the close C explicitly.
            var A = AMA(N, FASTPERIOD, SLOWPERIOD);
            A.Name = "A";
            var K = KAMA(C, N, FASTPERIOD, SLOWPERIOD);
            K.Name = "K";

            // K comes first, so the event marks KAMA moving from below to above AMA.
            var Event = CROSS(K, A);
            Event.Name = "event";

            return new FormulaPackage(new[] { Event }, "");
        }

        public double N;
        public double FASTPERIOD;
        public double SLOWPERIOD;

        public KAMA_AMA_CROSSUP()
        {
            // The defaults of 10, 2 and 30 match those of the cross-down scan, so the pair gives
            // opposite events on the same two lines.
            AddParam("N", "10", "0", "10000", "", FormulaParamType.Num);
            AddParam("FASTPERIOD", "2", "0", "100", "", FormulaParamType.Num);
            AddParam("SLOWPERIOD", "30", "0", "100", "", FormulaParamType.Num);
        }

        public override string LongName => "KAMA Cross Up through AMA";

        public override string Description => "From April 2018 TASC magazine article";
    }
}

/*
 * Computes each bar's fractional close change over a long heat lookback and a short chill
 * lookback, plus an event series that picks the bar to rank on. The public fields read in Run are
 * registered as parameters in the constructor, and all three series are returned together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// Return values for ranking by hot and cold
/// </summary>
[UserCategory("Ranking")]
    public class HotColdPctVals : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var HP = REF(C, HEAT_PERIOD);
            HP.Name = "CH";

            var CP = REF(C, CHILL_PERIOD);
            CP.Name = "CC";

            // The result is a fraction, not a percentage: a close of 110 against 100 HEAT_PERIOD
            // bars earlier gives 0.10, and a fall to 90 gives -0.10.
            var HV = (C - HP) / HP;
            HV.Name = "HotVal";

            var CV = (C - CP) / CP;
            CV.Name = "ColdVal";

            // BARSSINCE counts bars since 15 last crossed above DAY, and it is 0 on the crossing
            // bar itself. The event therefore fires when that count equals TRADING_DAY, which by
            // default is the sixth bar after the cross.
            var Event = BARSSINCE(CROSS(15, DAY)) == TRADING_DAY;
            Event.Name = "event";

            return new FormulaPackage(new[] { HV, CV, Event }, "");
        }

        public override string LongName => "Hot and Cold % Values for Ranking";

        public override string Description => "Provides values for the Hot/Cold ranking module. The Hot values are % gain over the heat period, the Cold values are % gain over the chill period.";


        public double HEAT_PERIOD;
        public double CHILL_PERIOD;
        public double TRADING_DAY;

        public HotColdPctVals()
        {

            // Each parameter gets a default, a lower limit and an upper limit. Here the heat
            // lookback defaults to 126 and may range from 1 to 10000.
            AddParam("HEAT_PERIOD", "126", "1", "10000", "", FormulaParamType.Num);
            AddParam("CHILL_PERIOD", "5", "1", "10000", "", FormulaParamType.Num);
            AddParam("TRADING_DAY", "6", "1", "31", "", FormulaParamType.Num);
        }
    }
}

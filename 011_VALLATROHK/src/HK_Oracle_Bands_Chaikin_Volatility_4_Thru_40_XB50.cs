/*
 * Computes a ten-rung volatility-breadth count for each bar and returns one event series that
 * marks where that count crosses below 50. Each rung smooths the bar range (HIGH minus LOW) with
 * an EMA and takes its percent change against the same EMA a fixed number of bars back, using a
 * lookback equal to its EMA period. Each rung becomes a 1/0 flag for "not shrinking", and the
 * flags are summed and scaled into a 0–100 score. Only the crossing series goes back to the caller
 * in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_4_Thru_40_XB50 : FormulaBase
    {

        public HK_Oracle_Bands_Chaikin_Volatility_4_Thru_40_XB50()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The series helpers used below read their bars through this provider, so it has to be
            // assigned before any EMA, REF or IF call.
            DataProvider = DP;

            // In this file the period is four fifths of the name's suffix: EC5 uses 4 and EC50
            // uses 40, with the rungs stepping by 4.
            var EC5 = EMA(HIGH - LOW, 4);
            EC5.Name = "EC5";
            // This is the percent change of the smoothed range over 4 bars; for example, an EC5 of
            // 2.2 now against 2.0 four bars ago gives (2.2 − 2.0) / 2.0 × 100 = 10.
            var CV5 = (EC5 - REF(EC5, 4)) / REF(EC5, 4) * 100;
            CV5.Name = "CV5";
            var EC10 = EMA(HIGH - LOW, 8);
            EC10.Name = "EC10";
            var CV10 = (EC10 - REF(EC10, 8)) / REF(EC10, 8) * 100;
            CV10.Name = "CV10";
            var EC15 = EMA(HIGH - LOW, 12);
            EC15.Name = "EC15";
            var CV15 = (EC15 - REF(EC15, 12)) / REF(EC15, 12) * 100;
            CV15.Name = "CV15";
            var EC20 = EMA(HIGH - LOW, 16);
            EC20.Name = "EC20";
            var CV20 = (EC20 - REF(EC20, 16)) / REF(EC20, 16) * 100;
            CV20.Name = "CV20";
            var EC25 = EMA(HIGH - LOW, 20);
            EC25.Name = "EC25";
            var CV25 = (EC25 - REF(EC25, 20)) / REF(EC25, 20) * 100;
            CV25.Name = "CV25";
            var EC30 = EMA(HIGH - LOW, 24);
            EC30.Name = "EC30";
            var CV30 = (EC30 - REF(EC30, 24)) / REF(EC30, 24) * 100;
            CV30.Name = "CV30";
            var EC35 = EMA(HIGH - LOW, 28);
            EC35.Name = "EC35";
            var CV35 = (EC35 - REF(EC35, 28)) / REF(EC35, 28) * 100;
            CV35.Name = "CV35";
            var EC40 = EMA(HIGH - LOW, 32);
            EC40.Name = "EC40";
            var CV40 = (EC40 - REF(EC40, 32)) / REF(EC40, 32) * 100;
            CV40.Name = "CV40";
            var EC45 = EMA(HIGH - LOW, 36);
            EC45.Name = "EC45";
            var CV45 = (EC45 - REF(EC45, 36)) / REF(EC45, 36) * 100;
            CV45.Name = "CV45";
            var EC50 = EMA(HIGH - LOW, 40);
            EC50.Name = "EC50";
            var CV50 = (EC50 - REF(EC50, 40)) / REF(EC50, 40) * 100;
            CV50.Name = "CV50";

            // A CV of exactly 0 counts as 1, so an unchanged range is scored the same as a
            // widening one.
            var A5 = IF((CV5 >= 0), 1, 0);
            A5.Name = "A5";
            var A10 = IF((CV10 >= 0), 1, 0);
            A10.Name = "A10";
            var A15 = IF((CV15 >= 0), 1, 0);
            A15.Name = "A15";
            var A20 = IF((CV20 >= 0), 1, 0);
            A20.Name = "A20";
            var A25 = IF((CV25 >= 0), 1, 0);
            A25.Name = "A25";
            var A30 = IF((CV30 >= 0), 1, 0);
            A30.Name = "A30";
            var A35 = IF((CV35 >= 0), 1, 0);
            A35.Name = "A35";
            var A40 = IF((CV40 >= 0), 1, 0);
            A40.Name = "A40";
            var A45 = IF((CV45 >= 0), 1, 0);
            A45.Name = "A45";
            var A50 = IF((CV50 >= 0), 1, 0);
            A50.Name = "A50";


            // With ten 0/1 flags times 10, Total lies in 0..100 in steps of 10. For example, 7
            // non-negative rungs give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
            var TotalA = MA(Total, 3);
            Total.Name = "Total";
            TotalA.Name = "TotalA";
            Total.SetAttrs("Width2,ColorBlack");
            TotalA.SetAttrs("Width2,ColorRed");


            // The event is tied to the fixed level 50. A Total that goes from 60 to 40 has passed
            // downward through it, which means the number of rungs with a widening range fell from
            // 6 to 4.
            var Signal1 = CROSSBELOW(Total, 50);
            Signal1.Name = "Event";
            Signal1.SetAttrs("ColorRed");

            // The package holds only Signal1, and the second argument is an empty string.
            return new FormulaPackage(new[] { Signal1 }, "");

        }

        /// <summary>
        /// Hosts see this formula under the label "Event", which matches the returned series name.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }


    }
}

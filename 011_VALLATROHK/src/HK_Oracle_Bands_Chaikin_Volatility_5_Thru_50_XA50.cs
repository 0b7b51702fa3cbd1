/*
 * Scores volatility breadth as the share of ten smoothed-range rungs that are not contracting, and
 * returns a series marking where that score rises through 50. In this variant the EMA periods and
 * REF lags both run 5, 10, … 50, matching the numeric suffixes of the EC/CV names. Each CV value
 * is converted to a 1/0 flag. The flags are added and multiplied by 10, so the score moves in tens
 * between 0 and 100. The crossing of 50 is built on the bar-by-bar score directly.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_5_Thru_50_XA50 : FormulaBase
    {

        public HK_Oracle_Bands_Chaikin_Volatility_5_Thru_50_XA50()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // All later EMA, REF and IF calls depend on the provider being assigned first.
            DataProvider = DP;

            // The longest rung uses a 50-bar EMA plus a further 50-bar REF lag, which gives it the
            // deepest history requirement in this formula.
            var EC5 = EMA(HIGH - LOW, 5);
            EC5.Name = "EC5";
            // For example, EC5 at 1.5 against 2.0 five bars earlier gives (1.5 − 2.0) / 2.0 × 100
            // = −25, and that rung then scores 0.
            var CV5 = (EC5 - REF(EC5, 5)) / REF(EC5, 5) * 100;
            CV5.Name = "CV5";
            var EC10 = EMA(HIGH - LOW, 10);
            EC10.Name = "EC10";
            var CV10 = (EC10 - REF(EC10, 10)) / REF(EC10, 10) * 100;
            CV10.Name = "CV10";
            var EC15 = EMA(HIGH - LOW, 15);
            EC15.Name = "EC15";
            var CV15 = (EC15 - REF(EC15, 15)) / REF(EC15, 15) * 100;
            CV15.Name = "CV15";
            var EC20 = EMA(HIGH - LOW, 20);
            EC20.Name = "EC20";
            var CV20 = (EC20 - REF(EC20, 20)) / REF(EC20, 20) * 100;
            CV20.Name = "CV20";
            var EC25 = EMA(HIGH - LOW, 25);
            EC25.Name = "EC25";
            var CV25 = (EC25 - REF(EC25, 25)) / REF(EC25, 25) * 100;
            CV25.Name = "CV25";
            var EC30 = EMA(HIGH - LOW, 30);
            EC30.Name = "EC30";
            var CV30 = (EC30 - REF(EC30, 30)) / REF(EC30, 30) * 100;
            CV30.Name = "CV30";
            var EC35 = EMA(HIGH - LOW, 35);
            EC35.Name = "EC35";
            var CV35 = (EC35 - REF(EC35, 35)) / REF(EC35, 35) * 100;
            CV35.Name = "CV35";
            var EC40 = EMA(HIGH - LOW, 40);
            EC40.Name = "EC40";
            var CV40 = (EC40 - REF(EC40, 40)) / REF(EC40, 40) * 100;
            CV40.Name = "CV40";
            var EC45 = EMA(HIGH - LOW, 45);
            EC45.Name = "EC45";
            var CV45 = (EC45 - REF(EC45, 45)) / REF(EC45, 45) * 100;
            CV45.Name = "CV45";
            var EC50 = EMA(HIGH - LOW, 50);
            EC50.Name = "EC50";
            var CV50 = (EC50 - REF(EC50, 50)) / REF(EC50, 50) * 100;
            CV50.Name = "CV50";

            // A change of zero passes the >= test and scores 1.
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


            // For example, 4 rungs at 1 give 40 and 6 rungs give 60, so moving between those bars
            // crosses the 50 line.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
            var TotalA = MA(Total, 3);
            Total.Name = "Total";
            TotalA.Name = "TotalA";
            Total.SetAttrs("Width2,ColorBlack");
            TotalA.SetAttrs("Width2,ColorRed");


            // Unlike the two crossing-below variants, this one fires on upward passage through 50
            // and is coloured green.
            var Signal1 = CROSSABOVE(Total, 50);
            Signal1.Name = "Event";
            Signal1.SetAttrs("ColorGreen");

            // Only the green event series is packaged for the host.
            return new FormulaPackage(new[] { Signal1 }, "");

        }

        /// <summary>
        /// The label "Event" is shared with the two sibling formulas, so hosts tell them apart by
        /// class name.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }


    }
}

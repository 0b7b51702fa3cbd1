/*
 * Scores each bar from 0 to 100 by how many of ten moving averages of a signed-volume running
 * total that total is at or above. It then flags bars where the score falls below the fixed level
 * 50. The averages use periods 6 to 60 in steps of 6. Run builds the series in order and returns
 * only the crossing series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_6_Thru_60_XB50 : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Up closes add VOL, down closes subtract it and unchanged closes add 0; SUM with
            // period 0 accumulates the result.
            var OBV = SUM(IF((CLOSE > REF(CLOSE, 1)), VOL, IF((CLOSE < REF(CLOSE, 1)), (-VOL), 0)), 0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");
            // Names M5 to M50 are kept while the periods used are 6, 12 … 60.
            var M5 = MA(OBV, 6);
            M5.Name = "M5";
            var M10 = MA(OBV, 12);
            M10.Name = "M10";
            var M15 = MA(OBV, 18);
            M15.Name = "M15";
            var M20 = MA(OBV, 24);
            M20.Name = "M20";
            var M25 = MA(OBV, 30);
            M25.Name = "M25";
            var M30 = MA(OBV, 36);
            M30.Name = "M30";
            var M35 = MA(OBV, 42);
            M35.Name = "M35";
            var M40 = MA(OBV, 48);
            M40.Name = "M40";
            var M45 = MA(OBV, 54);
            M45.Name = "M45";
            var M50 = MA(OBV, 60);
            M50.Name = "M50";
            // The >= test lets a tie with an average score 1.
            var A5 = IF((OBV >= M5), 1, 0);
            A5.Name = "A5";
            var A10 = IF((OBV >= M10), 1, 0);
            A10.Name = "A10";
            var A15 = IF((OBV >= M15), 1, 0);
            A15.Name = "A15";
            var A20 = IF((OBV >= M20), 1, 0);
            A20.Name = "A20";
            var A25 = IF((OBV >= M25), 1, 0);
            A25.Name = "A25";
            var A30 = IF((OBV >= M30), 1, 0);
            A30.Name = "A30";
            var A35 = IF((OBV >= M35), 1, 0);
            A35.Name = "A35";
            var A40 = IF((OBV >= M40), 1, 0);
            A40.Name = "A40";
            var A45 = IF((OBV >= M45), 1, 0);
            A45.Name = "A45";
            var A50 = IF((OBV >= M50), 1, 0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 give a 0 to 100 score in steps of 10.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The score only takes multiples of 10, so it is below 50 only at 40 or less, meaning
            // OBV is at or above at most four of the ten averages.
            var Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // The package holds only Event.
            return new FormulaPackage(new[]
            {
                Event
            }, "");
        }
    }
}

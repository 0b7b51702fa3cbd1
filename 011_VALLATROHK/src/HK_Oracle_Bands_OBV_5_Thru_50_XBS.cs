/*
 * Scores each bar by how a signed-volume running total stands against its own moving averages, and
 * flags bars where that score turns down. Run stores the provider and builds the volume total. It
 * averages the total over ten periods from 5 to 50 and marks each comparison as 0 or 1. The marks
 * are summed into a 0–100 score, smoothed over 3 bars, and only the crossing-below series is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_5_Thru_50_XBS : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each bar adds VOL when the close is above the prior close, subtracts VOL when below,
            // and adds 0 when unchanged; SUM with period 0 accumulates these.
            var OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");
            var M5 = MA(OBV, 5);
            M5.Name = "M5";
            var M10 = MA(OBV, 10);
            M10.Name = "M10";
            var M15 = MA(OBV, 15);
            M15.Name = "M15";
            var M20 = MA(OBV, 20);
            M20.Name = "M20";
            var M25 = MA(OBV, 25);
            M25.Name = "M25";
            var M30 = MA(OBV, 30);
            M30.Name = "M30";
            var M35 = MA(OBV, 35);
            M35.Name = "M35";
            var M40 = MA(OBV, 40);
            M40.Name = "M40";
            var M45 = MA(OBV, 45);
            M45.Name = "M45";
            var M50 = MA(OBV, 50);
            M50.Name = "M50";
            // A tie counts, so OBV exactly equal to an average still scores 1.
            var A5 = IF(OBV >= M5, 1, 0);
            A5.Name = "A5";
            var A10 = IF(OBV >= M10, 1, 0);
            A10.Name = "A10";
            var A15 = IF(OBV >= M15, 1, 0);
            A15.Name = "A15";
            var A20 = IF(OBV >= M20, 1, 0);
            A20.Name = "A20";
            var A25 = IF(OBV >= M25, 1, 0);
            A25.Name = "A25";
            var A30 = IF(OBV >= M30, 1, 0);
            A30.Name = "A30";
            var A35 = IF(OBV >= M35, 1, 0);
            A35.Name = "A35";
            var A40 = IF(OBV >= M40, 1, 0);
            A40.Name = "A40";
            var A45 = IF(OBV >= M45, 1, 0);
            A45.Name = "A45";
            var A50 = IF(OBV >= M50, 1, 0);
            A50.Name = "A50";
            // Ten flags times 10 give 0 to 100 in steps of 10, e.g. OBV at or above seven averages
            // gives 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Example: Total 60, 60, 80, 50 gives TotalA 66.7 on the 80 bar (score above) and 63.3
            // on the 50 bar (score below), so the score drops under its average there.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new[]
            {
                Event
            }, "");
        }
    }
}

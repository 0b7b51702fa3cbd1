/*
 * Turns ten exponential averages of one raw per-bar value into a single event series. RAW is V
 * times the change in C from REF(C, 1). Each EMA of RAW, with periods 5 to 50, becomes a 0/1 flag.
 * The flags are summed into a score, the score is smoothed over 3 bars, and Run returns only the
 * bars where the score crosses above that smoothing.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //Event generator.
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_5_Thru_50_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Force_Index_5_Thru_50_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; //Required

            ////////////////////////////////////////////////
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";

            // A flag is 1 when its EMA is zero or above, so an average of exactly 0 still counts
            // as 1.
            FormulaData A5 = IF(EMA(RAW, 5) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(RAW,10) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(RAW,15) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(RAW,20) >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(RAW, 25) >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(RAW,30) >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(RAW,35) >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(RAW,40) >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(RAW, 45) >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(RAW,50) >= 0, 1, 0);
            A50.Name = "A50";

            // Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; for example,
            // seven non-negative EMAs give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // With Totals of 50, 50 and then 60, TotalA is about 53.3, so a single 10-point step
            // puts Total above it.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            ////////////////////////////////////////////////
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}

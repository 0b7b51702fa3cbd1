/*
 * Produces one Event series from close and volume. Signed volume is summed into OBV and checked
 * against ten moving averages spanning 9 to 90 bars. Each check yields a 0/1 flag, and ten times
 * the number of set flags gives a score from 0 to 100. Event marks bars where that score crosses
 * below the fixed level 50. Only Event is placed in the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]


    public class HK_Oracle_Bands_OBV_9_Thru_90_XB50 : FormulaBase
    {


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; // NOTE: ALWAYS SET THIS IN EACH RUN() FUNCTION! ***

            // Up closes add +VOL, down closes add -VOL, and unchanged closes add 0, measured
            // against the previous close; SUM gets a period argument of 0.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");

            // The periods are 9, 18, 27 … 90, stepping by 9, while the labels M5 to M50 step by 5.
            FormulaData m5 = MA(OBV, 9);
            m5.Name = "M5";



            FormulaData m10 = MA(OBV, 18);
            m10.Name = "M10";


            FormulaData m15 = MA(OBV, 27);
            m15.Name = "M15";

            FormulaData m20 = MA(OBV, 36);
            m20.Name = "M20";

            FormulaData m25 = MA(OBV, 45);
            m25.Name = "M25";



            FormulaData m30 = MA(OBV, 54);
            m30.Name = "M30";


            FormulaData m35 = MA(OBV, 63);
            m35.Name = "M35";


            FormulaData m40 = MA(OBV, 72);
            m40.Name = "M40";


            FormulaData m45 = MA(OBV, 81);
            m45.Name = "M45";

            FormulaData m50 = MA(OBV, 90);
            m50.Name = "M50";
            // Returns 1 when OBV is at or above the average, ties included, and 0 when it is
            // below.
            FormulaData A5 = IF(OBV >= m5, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(OBV >= m10, 1, 0);
            A10.Name = "A10";


            FormulaData A15 = IF(OBV >= m15, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(OBV >= m20, 1, 0);
            A20.Name = "A20";


            FormulaData A25 = IF(OBV >= m25, 1, 0);
            A25.Name = "A25";


            FormulaData A30 = IF(OBV >= m30, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(OBV >= m35, 1, 0);
            A35.Name = "A35";


            FormulaData A40 = IF(OBV >= m40, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(OBV >= m45, 1, 0);
            A45.Name = "A45";


            FormulaData A50 = IF(OBV >= m50, 1, 0);
            A50.Name = "A50";

            // The flag count times 10 lies between 0 and 100 in tens; three flags set gives 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Because Total changes in tens, falling through 50 shows up as a move such as 60 to
            // 40.
            FormulaData XB50 = CROSSBELOW(Total, 50);

            FormulaData Event = XB50;
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");


            // Event is packaged alone, alongside an empty string.
            return new FormulaPackage
            (
                new FormulaData[] {
                
                Event

                },
                ""
            );
        }



        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }


}

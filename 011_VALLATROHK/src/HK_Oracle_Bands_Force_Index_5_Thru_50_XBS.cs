/*
 * Scores each bar from 0 to 100 by how many of ten EMAs of RAW are zero or above. The EMA periods
 * run from 5 to 50 in steps of 5, and RAW is V times the change in C from REF(C, 1). The score is
 * smoothed with a 3-bar MA, and Run returns only the bars where the score crosses below that
 * smoothing.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //Event generator.
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_5_Thru_50_XBS : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Force_Index_5_Thru_50_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; //Required

            ////////////////////////////////////////////////
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";

            // An EMA of exactly 0 still gives a flag of 1.
            FormulaData A5 = IF(EMA(RAW, 5) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(RAW, 10) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(RAW, 15) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(RAW, 20) >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(RAW, 25) >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(RAW, 30) >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(RAW, 35) >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(RAW, 40) >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(RAW, 45) >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(RAW, 50) >= 0, 1, 0);
            A50.Name = "A50";

            // Each set flag adds 10, so six non-negative EMAs give 60 and Total always stays
            // within 0 to 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // With Totals of 50, 50 and then 40, TotalA is about 46.7, so a single 10-point drop
            // puts Total under it.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            ////////////////////////////////////////////////
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}

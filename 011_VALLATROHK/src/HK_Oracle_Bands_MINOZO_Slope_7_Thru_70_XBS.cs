/*
 * Builds a one-series indicator from ten EMA calls on C, with periods from 7 to 70 in steps of 7.
 * Each EMA is passed to ROR with 2. The sign of each result is tested through IF(…, 1, 0), and the
 * ten flags are added and multiplied by 10 into Total. Total is passed with 3 to MA to form
 * TotalA. CROSSBELOW of Total against TotalA becomes Event, the only series placed in the returned
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_7_Thru_70_XBS()
        {
            
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // The periods are 7 times the index 1 to 10, so 7, 14, …, 70. The number in each name
            // counts in fives and is not the period: EMA5 uses 7 and EMA50 uses 70.
            FormulaData EMA5 = EMA(C, 7);
            EMA5.Name = "EMA5";
            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";

            FormulaData EMA10 = EMA(C, 14);
            EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";

            FormulaData EMA15 = EMA(C, 21);
            EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";

            FormulaData EMA20 = EMA(C, 28);
            EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";

            FormulaData EMA25 = EMA(C, 35);
            EMA25.Name = "EMA25";
            FormulaData SLOPE25 = ROR(EMA25, 2);
            SLOPE25.Name = "SLOPE25";

            FormulaData EMA30 = EMA(C, 42);
            EMA30.Name = "EMA30";
            FormulaData SLOPE30 = ROR(EMA30, 2);
            SLOPE30.Name = "SLOPE30";

            FormulaData EMA35 = EMA(C, 49);
            EMA35.Name = "EMA35";
            FormulaData SLOPE35 = ROR(EMA35, 2);
            SLOPE35.Name = "SLOPE35";

            FormulaData EMA40 = EMA(C, 56);
            EMA40.Name = "EMA40";
            FormulaData SLOPE40 = ROR(EMA40, 2);
            SLOPE40.Name = "SLOPE40";

            FormulaData EMA45 = EMA(C, 63);
            EMA45.Name = "EMA45";
            FormulaData SLOPE45 = ROR(EMA45, 2);
            SLOPE45.Name = "SLOPE45";

            FormulaData EMA50 = EMA(C, 70);
            EMA50.Name = "EMA50";
            FormulaData SLOPE50 = ROR(EMA50, 2);
            SLOPE50.Name = "SLOPE50";

            // The test is >= 0, so a slope of exactly zero yields 1, the same as a positive slope.
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(SLOPE25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(SLOPE30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(SLOPE35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(SLOPE40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(SLOPE45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(SLOPE50 >= 0, 1, 0);
            A50.Name = "A50";

            // If each A is 1 or 0, Total steps in tens from 0 to 100. For example, seven slopes at
            // or above zero and three below give 7 × 10 = 70. The period lengths carry no weight,
            // since every line adds the same amount.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Total comes first and TotalA second, so swapping the arguments changes which series
            // is tested against which.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            FormulaData[] result = new FormulaData[]
                                        {
                                            Event
                                        };

            string name = "";
            return new FormulaPackage(result, name);
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}

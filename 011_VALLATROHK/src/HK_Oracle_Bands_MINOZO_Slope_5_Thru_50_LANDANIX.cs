/*
 * Builds one signal series from a count over ten EMA series of C, with periods 5 through 50 in
 * steps of 5, each matching the number in its name. Each EMA feeds a SLOPE series from ROR with a
 * period of 2. Each slope becomes a 0 or 1 flag, and the flags are added and scaled into Total.
 * TotalA is taken from Total with MA over 3. CROSSABOVE then compares Total with TotalA to give
 * Event, the only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_5_Thru_50_LANDANIX()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so the provider passed in is in place before any of the series below is
            // built.
            DataProvider = DP;
            // The period goes from 5 at the start up to 50 at EMA50, so the slowest SLOPE below
            // rests on the longest EMA.
            FormulaData EMA5 = EMA(C, 5);
            EMA5.Name = "EMA5";
            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";
            FormulaData EMA10 = EMA(C, 10);
            EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";
            FormulaData EMA15 = EMA(C, 15);
            EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";
            FormulaData EMA20 = EMA(C, 20);
            EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";
            FormulaData EMA25 = EMA(C, 25);
            EMA25.Name = "EMA25";
            FormulaData SLOPE25 = ROR(EMA25, 2);
            SLOPE25.Name = "SLOPE25";
            FormulaData EMA30 = EMA(C, 30);
            EMA30.Name = "EMA30";
            FormulaData SLOPE30 = ROR(EMA30, 2);
            SLOPE30.Name = "SLOPE30";
            FormulaData EMA35 = EMA(C, 35);
            EMA35.Name = "EMA35";
            FormulaData SLOPE35 = ROR(EMA35, 2);
            SLOPE35.Name = "SLOPE35";
            FormulaData EMA40 = EMA(C, 40);
            EMA40.Name = "EMA40";
            FormulaData SLOPE40 = ROR(EMA40, 2);
            SLOPE40.Name = "SLOPE40";
            FormulaData EMA45 = EMA(C, 45);
            EMA45.Name = "EMA45";
            FormulaData SLOPE45 = ROR(EMA45, 2);
            SLOPE45.Name = "SLOPE45";
            FormulaData EMA50 = EMA(C, 50);
            EMA50.Name = "EMA50";
            FormulaData SLOPE50 = ROR(EMA50, 2);
            SLOPE50.Name = "SLOPE50";
            // A flag is 1 where the slope is zero or positive and 0 where it is negative.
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
            // Total counts the non-negative slopes in tens, from 0 to 100. For example, slopes
            // non-negative on the five shortest EMAs only give 50.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2," + "ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2," + "ColorRed");
            // Total is tested against TotalA, with Total as the first argument. Changing the order
            // or the function changes which turn of the count marks an Event.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            // Same text as the Name given to the series in the package.
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}

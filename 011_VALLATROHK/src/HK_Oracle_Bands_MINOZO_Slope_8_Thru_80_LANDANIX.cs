/*
 * Builds the same ten-line slope count as its 7-to-70 counterpart, but with EMA periods 8, 16, …,
 * 80 on C. Each EMA goes through ROR with 2 and is flagged by IF(… >= 0, 1, 0). The flags are
 * summed and scaled by 10 into Total, and Total is passed with 3 to MA to make TotalA. CROSSABOVE
 * of Total against TotalA becomes Event, which is returned alone in a FormulaPackage and drawn
 * green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_8_Thru_80_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_8_Thru_80_LANDANIX()
        {
            
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider is assigned from DP before any series is built, so every call below
            // comes after the provider for this run is in place.
            DataProvider = DP;

            // The periods are 8 times the index 1 to 10, so EMA5 uses 8 and EMA50 uses 80. The
            // name suffixes do not give the periods.
            FormulaData EMA5 = EMA(C, 8);
            EMA5.Name = "EMA5";
            // The same argument 2 is passed to ROR for all ten lines, so every A flag is judged on
            // the same basis.
            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";

            FormulaData EMA10 = EMA(C, 16);
            EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";

            FormulaData EMA15 = EMA(C, 24);
            EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";

            FormulaData EMA20 = EMA(C, 32);
            EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";

            FormulaData EMA25 = EMA(C, 40);
            EMA25.Name = "EMA25";
            FormulaData SLOPE25 = ROR(EMA25, 2);
            SLOPE25.Name = "SLOPE25";

            FormulaData EMA30 = EMA(C, 48);
            EMA30.Name = "EMA30";
            FormulaData SLOPE30 = ROR(EMA30, 2);
            SLOPE30.Name = "SLOPE30";

            FormulaData EMA35 = EMA(C, 56);
            EMA35.Name = "EMA35";
            FormulaData SLOPE35 = ROR(EMA35, 2);
            SLOPE35.Name = "SLOPE35";

            FormulaData EMA40 = EMA(C, 64);
            EMA40.Name = "EMA40";
            FormulaData SLOPE40 = ROR(EMA40, 2);
            SLOPE40.Name = "SLOPE40";

            FormulaData EMA45 = EMA(C, 72);
            EMA45.Name = "EMA45";
            FormulaData SLOPE45 = ROR(EMA45, 2);
            SLOPE45.Name = "SLOPE45";

            FormulaData EMA50 = EMA(C, 80);
            EMA50.Name = "EMA50";
            FormulaData SLOPE50 = ROR(EMA50, 2);
            SLOPE50.Name = "SLOPE50";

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

            // For example, if only the 8 and 16 period slopes are below zero, eight flags are set
            // and Total is 8 × 10 = 80.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Unlike the 7-to-70 variant, which uses CROSSBELOW, this one tests Total against
            // TotalA with CROSSABOVE.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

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
                // This matches the Name given to the single returned series.
                return "Event";
            }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}

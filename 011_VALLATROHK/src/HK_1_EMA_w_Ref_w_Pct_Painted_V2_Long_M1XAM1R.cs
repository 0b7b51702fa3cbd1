using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_1_EMA_w_Ref_w_Pct_Painted_V2_Long_M1XAM1R : FormulaBase
    {
        public double N1;
        public double PCT1;
        public double RB1;
        public double TYPE1;

        public HK_1_EMA_w_Ref_w_Pct_Painted_V2_Long_M1XAM1R()
        {
            AddParam("N1", "4", "2", "500");
            AddParam("Pct1", "1", ".8", "1.2");
            AddParam("RB1", "0", "-10", "10");
            AddParam("Type1", "5", "1", "8");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Exact matching sends any TYPE1 outside 1 to 7 to the four-price average.
            FormulaData Data1 = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); Data1.Name = "Data1";
            FormulaData MA1 = EMA(Data1, N1) * PCT1; MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            FormulaData MA1R = EMA(REF(Data1, RB1), N1) * PCT1; MA1R.Name = "MA1R"; MA1R.SetAttrs("Width2,ColorOrange");
            // PCT1 multiplies both sides and is kept positive by its range, so it never moves
            // where a crossing falls; with RB1 at 0 the lines coincide and no crossing occurs.
            FormulaData Event = CROSSABOVE(MA1, MA1R); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

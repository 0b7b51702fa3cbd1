using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_1_EMA_w_Ref_w_Pct_Painted_V2 : FormulaBase
    {
        public double N1;
        public double PCT1;
        public double RB1;
        public double TYPE1;

        public HK_1_EMA_w_Ref_w_Pct_Painted_V2()
        {
            AddParam("N1", "4", "2", "500");
            AddParam("Pct1", "1", ".8", "1.2");
            AddParam("RB1", "0", "-10", "10");
            AddParam("Type1", "5", "1", "8");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // TYPE1 is matched exactly: 1 to 4 pick open, high, low, close, 5 to 7 are two- or
            // three-price averages, and any other value, even 5.5, takes the four-price average;
            // with O 10, H 12, L 8, C 11, type 5 gives 10.5.
            FormulaData Data1 = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); Data1.Name = "Data1";
            FormulaData MA1 = EMA(Data1, N1) * PCT1; MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            // With RB1 at 0 both lines are equal, so neither strict comparison below holds and
            // nothing is shaded.
            FormulaData MA1R = EMA(REF(Data1, RB1), N1) * PCT1; MA1R.Name = "MA1R"; MA1R.SetAttrs("Width2,ColorOrange");
            FormulaData IndiLine1 = FILLRGN(MA1 > MA1R, MA1, MA1R); IndiLine1.SetAttrs("Brush#650000FF");
            FormulaData IndiLine2 = FILLRGN(MA1R > MA1, MA1R, MA1); IndiLine2.SetAttrs("Brush#FFFF8C00");

            return new FormulaPackage(new FormulaData[] { MA1, MA1R, IndiLine1, IndiLine2 }, "");
        }

        public override string LongName => "MA";

        public override string Description => "";
    }
}

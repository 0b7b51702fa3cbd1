/*
 * Ranks three weighted averages of the bar midpoint, with periods 5, 13 and 34, into a score. It
 * returns only a flag for the bar where that score first reaches its top value. The four IF terms
 * cover disjoint strict orderings, so Total equals the weight of the single matching term.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Profitunity_3_MA_Rank_Rising_2 : FormulaBase {
        public override JalveVel.Edge.Scripting.FormulaPackage Run (IDataProvider DP)
        {
            DataProvider = DP;

            var A1 = WMA((H+L)/2, 5);
            A1.Name = "A1";
            A1.SetAttrs("ColorGreen");
            var A2 = WMA((H+L)/2, 13);
            A2.Name = "A2";
            A2.SetAttrs("ColorRed");
            var A3 = WMA((H+L)/2, 34);
            A3.Name = "A3";
            A3.SetAttrs("ColorBlue");
            // The six strict orderings of A1, A2 and A3 are split without overlap, so Total lies
            // in -2..2. Any tie between the averages matches no term and gives 0.
            var P2 = IF(A1>A2 & A2>A3, 2, 0);
            P2.Name = "P2";
            var P1 = IF(A1>A3 & A3>A2 | A2>A1 & A1>A3, 1, 0);
            P1.Name = "P1";
            var M1 = IF(A2>A3 & A3>A1 | A3>A1 & A1>A2, -1, 0);
            M1.Name = "M1";
            var M2 = IF(A3>A2 & A2>A1, -2, 0);
            M2.Name = "M2";
            var Total = P2+P1+M2+M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // For example, Total of 1 on the prior bar and 2 now gives true, while 2 on both bars
            // gives false.
            var Event = Total==2 & REF(Total, 1)<2;
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        public HK_Profitunity_3_MA_Rank_Rising_2()
        {
        }
        public override string LongName {
            get {
                return "Event";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}

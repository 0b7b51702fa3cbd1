/*
 * Uses the same Aroon long and short logic as the plain reversal formula, but each state also
 * needs agreement from TD, a trend filter on the 105-bar moving average of closes. Long, Short and
 * their fills are returned.
 */
using JalveVel.Edge; 
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_105CC : FormulaBase
    {
        public double N;
        public HK_PS_Aroon_Reversal_w_105CC()
        {
            AddParam("N", "14", "3", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TD
            FormulaData TD = IF(SUM((C < MA(C, 105)), 5) > 4, -1, IF(SUM((C > MA(C, 105)), 5) > 4, 1, 0));
            // A five-bar SUM of a 0/1 comparison exceeds 4 only when all five closes lie on one
            // side of MA(C,105). TD is therefore -1 after five closes below, 1 after five above,
            // and 0 otherwise; four of five below gives 0.
            TD.Name = "TD"; TD.SetAttrs("colorstick");

            FormulaData A1 = FML(DP, "Aroon(N)[Up]"); A1.Name = "A1";
            FormulaData A2 = FML(DP, "Aroon(N)[Down]"); A2.Name = "A2";

            FormulaData a = A1 == 100 & A2 == 0; a.Name = "a";
            FormulaData b = A1 == 0 & A2 == 100; b.Name = "b";

            // Long needs a to be more recent than b and TD at 1, while Short needs b more recent
            // and TD at -1. When TD is 0, both are 0 whatever the Aroon state.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FillGreen = FILLRGN((Long > 0), 0, Long); FillGreen.SetAttrs("Brush#50008000");
            FormulaData FillRed = FILLRGN((Short > 0), 0, Short); FillRed.SetAttrs("Brush#50800000");

            // Output
            return new FormulaPackage(new FormulaData[] { Long, Short, FillGreen, FillRed });
        }
        public override string LongName
        {
            get { return "System"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}

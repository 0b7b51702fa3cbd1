/*
 * Marks bars where five straight closes sat on one side of the 65-bar average of close and the
 * latest swing bar points the same way. Returns Long, Short and both fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_65CC : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_6_w_65CC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // SUM counts the bars of the last five where the test held, so > 4 means all five.
            // Five closes below the average give -1, and four below with one above give 0. The
            // below test is checked first.
            var TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            var a = (H > REF(H, 1)) & (L > REF(L, 1));
            a.Name = "a";

            var b = (H < REF(H, 1)) & (L < REF(L, 1));
            b.Name = "b";

            // Here < binds before &, so this needs the nearer swing bar to be a and TD at +1.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var BG = FILLRGN(Long > 0, 0, Long);
            BG.SetAttrs("Brush#50008000");

            var BG1 = FILLRGN(Short > 0, 0, Short);
            BG1.SetAttrs("Brush#50800000");

            return new FormulaPackage(new[] { Long, Short, BG, BG1 }, "");
        }

        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

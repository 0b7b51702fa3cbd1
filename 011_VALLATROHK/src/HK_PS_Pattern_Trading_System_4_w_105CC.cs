/*
 * Runs the volume breakout system with a trend filter: Long is allowed only after price has held
 * above its 105-bar average, and Short only after it has held below.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_105CC : FormulaBase
    {
        public override FormulaPackage Run (IDataProvider DP)
        {
            //set the dataprovider
            DataProvider = DP;

            // A SUM of a 0/1 test over 5 bars exceeds 4 only when all five bars pass. TD is -1
            // after five closes below MA(C,105), 1 after five closes above, and 0 otherwise. For
            // example, four of five closes below gives a sum of 4, which falls through to the
            // second test.
            var TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, 
                IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            var a = C > REF(H, 2) & V > 1.75 * MA(V, 20);
            a.Name = "a";
            var b = C < REF(L, 2) & V > 1.75 * MA(V, 20);
            b.Name = "b";
            // Long also needs TD > 0, so on bars where TD is 0 neither state holds.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var R1 = FILLRGN(Long > 0, 0, Long);
            R1.SetAttrs("Brush#50008000");
            var R2 = FILLRGN(Short > 0, 0, Short);
            R2.SetAttrs("Brush#50800000");
            return new FormulaPackage(new FormulaData[] {Long, Short, R1, R2}, "");
        }

        public override string LongName {
            get {
                return "System";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}

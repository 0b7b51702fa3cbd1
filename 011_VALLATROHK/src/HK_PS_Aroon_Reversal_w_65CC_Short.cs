/*
 * Builds a short-entry signal from the same inputs as the long variant, differing only in that
 * Event tracks Short instead of Long. TD is 1 when the last five closes all sit above their 65-bar
 * average, -1 when all sit below, and 0 otherwise. That sign gates which Aroon extreme, A or B,
 * may set Long or Short. Run returns the two shaded regions and the Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_65CC_Short: FormulaBase {
        public double N;
        public HK_PS_Aroon_Reversal_w_65CC_Short() {
            // The Aroon formula strings read this parameter N by name: default 14, allowed 3 to
            // 100.
            AddParam("N", "14", "3", "100", "", FormulaParamType.Integer);
        }
        #region implemented abstract members of FormulaBase
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            // A mixed window, such as three closes below and two above, leaves both sums at or
            // under 4, so TD falls to 0 and neither side can signal.
            var TD = IF(
                SUM(C < MA(C,65), 5) > 4, // 5 or more of the last 5 days closed below the 65 CC
                -1, IF(
                    SUM(C > MA(C,65),5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            var A1 = FML(DP, "Aroon(N)[Up]");
            A1.Name = "A1";

            var A2 = FML(DP, "Aroon(N)[Down]");
            A2.Name = "A2";

            var A = A1 == 100 & A2 == 0;
            A.Name = "a";
            // B is the downward extreme, Down at 100 with Up at 0, and cannot coincide with A.
            var B = A1 == 0 & A2 == 100;
            B.Name = "b";

            var Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short needs the latest B to be newer than the latest A and TD to be -1.
            var Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var longFill = FILLRGN(Long > 0, 0, Long);
            longFill.SetAttrs("Brush#50008000");
            var shortFill = FILLRGN(Short > 0, 0, Short);
            shortFill.SetAttrs("Brush#50800000");

            // Short takes only 0 or 1, so this marks the first bar of each Short run.
            var Event = CROSS(Short, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { longFill, shortFill, Event }, "");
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
        #endregion
    }
}

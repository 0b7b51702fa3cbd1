/*
 * Builds a long-entry signal for a chart by combining a trend filter with Aroon extremes. TD
 * scores the last five closes against their 65-bar average. A and B mark Aroon extremes, and Long
 * and Short compare how recently each occurred, gated by the sign of TD. Run returns shaded long
 * and short regions plus an Event series that marks where Long switches on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_65CC_Long: FormulaBase {
        public double N;
        public HK_PS_Aroon_Reversal_w_65CC_Long() {
            // N is registered as an integer with default 14 and range 3 to 100, and the Aroon
            // formula strings below refer to it by name.
            AddParam("N", "14", "3", "100", "", FormulaParamType.Integer);
        }
        #region implemented abstract members of FormulaBase
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            // Because SUM covers a five-bar window, a sum above 4 needs all five bars; e.g. four
            // closes above the average gives 4, so TD is 0.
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

            // A and B are mutually exclusive: Up at 100 with Down at 0, or the reverse.
            var A = A1 == 100 & A2 == 0;
            A.Name = "a";
            var B = A1 == 0 & A2 == 100;
            B.Name = "b";

            // Long holds while the latest A is more recent than the latest B and TD is positive;
            // Short mirrors this, and the opposite TD signs keep them from both being true on one
            // bar.
            var Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var longFill = FILLRGN(Long > 0, 0, Long);
            longFill.SetAttrs("Brush#50008000");
            var shortFill = FILLRGN(Short > 0, 0, Short);
            shortFill.SetAttrs("Brush#50800000");

            // Long is 0 or 1, so crossing 0.5 marks the bar where it turns on.
            var Event = CROSS(Long, 0.5);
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

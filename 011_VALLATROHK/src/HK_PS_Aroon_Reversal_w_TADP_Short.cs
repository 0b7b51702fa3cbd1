/*
 * Produces a short-entry Event using the same six-phase trend score and Aroon test as the long
 * variant. The two differ only in that Event follows Short. ML1 and ML2 are 50- and 200-bar
 * averages of the close, and the phase the close falls into sets TD. Short needs a negative TD and
 * a downward Aroon extreme more recent than the upward one. Run returns both fills and Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_TADP_Short: FormulaBase {
        public double N;
        public HK_PS_Aroon_Reversal_w_TADP_Short() {
            // The parameter N, integer 3 to 100 with default 14, is read by the Aroon formulas
            // through their strings.
            AddParam("N", "14", "3", "100", "", FormulaParamType.Integer);
        }
        #region implemented abstract members of FormulaBase
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            var ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // At most one phase fires per bar, because each fixes how ML1, ML2 and the close are
            // ordered. Ties between any two produce no phase and a TD of 0.
            var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Example: ML1 90, ML2 100 and close 80 satisfy only BearP, so TD is -3 and Short is
            // allowed.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            var A1 = FML(DP, "Aroon(N)[Up]");
            A1.Name = "A1";

            var A2 = FML(DP, "Aroon(N)[Down]");
            A2.Name = "A2";

            // A is Up 100 with Down 0, B the reverse, so they never share a bar.
            var A = A1 == 100 & A2 == 0;
            A.Name = "a";
            var B = A1 == 0 & A2 == 100;
            B.Name = "b";

            // Long is still built here because longFill is returned too.
            var Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short is true while the latest B is newer than the latest A and the trend phase is
            // WarnP, DispP or BearP.
            var Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var longFill = FILLRGN(Long > 0, 0, Long);
            longFill.SetAttrs("Brush#50008000");
            var shortFill = FILLRGN(Short > 0, 0, Short);
            shortFill.SetAttrs("Brush#50800000");

            // Short takes only 0 or 1, so crossing 0.5 marks the first bar of each Short run.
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

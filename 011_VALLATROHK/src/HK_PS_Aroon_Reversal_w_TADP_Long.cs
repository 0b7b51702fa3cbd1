/*
 * Produces a long-entry Event from a six-phase moving-average trend score combined with Aroon
 * extremes. Each bar's close is compared with its 50- and 200-bar averages, and exactly one phase
 * value or none is added into TD. Long requires a positive TD and a more recent upward Aroon
 * extreme than downward one. Run returns the shaded Long and Short regions and the bars where Long
 * begins.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_TADP_Long: FormulaBase {
        public double N;
        public HK_PS_Aroon_Reversal_w_TADP_Long() {
            // The Aroon formula strings below take N by name; it defaults to 14 and is limited to
            // 3 to 100.
            AddParam("N", "14", "3", "100", "", FormulaParamType.Integer);
        }
        #region implemented abstract members of FormulaBase
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            var ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // Each phase condition fixes one ordering of ML1, ML2 and the close, so the six cannot
            // overlap. For example, ML1 above ML2 with the close below ML1 but above ML2 is WarnP
            // alone.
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

            // TD therefore ranges from -3 to 3. For example, ML1 120, ML2 100 and close 130 give
            // only BullP, so TD is 3.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            var A1 = FML(DP, "Aroon(N)[Up]");
            A1.Name = "A1";

            var A2 = FML(DP, "Aroon(N)[Down]");
            A2.Name = "A2";

            // Up at 100 with Down at 0 is A, and the reverse is B; the two exclude each other.
            var A = A1 == 100 & A2 == 0;
            A.Name = "a";
            var B = A1 == 0 & A2 == 100;
            B.Name = "b";

            // BARSSINCE compares recency, so Long follows whichever extreme came last, as long as
            // TD stays above 0.
            var Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short mirrors Long with B newer and TD below 0, and the sign gates keep the two
            // apart.
            var Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var longFill = FILLRGN(Long > 0, 0, Long);
            longFill.SetAttrs("Brush#50008000");
            var shortFill = FILLRGN(Short > 0, 0, Short);
            shortFill.SetAttrs("Brush#50800000");

            // Crossing 0.5 picks the bar where the 0/1 Long turns from 0 to 1.
            var Event = CROSS(Long, 0.5);
            Event.Name = "Event";
            // Unlike the base system, Long and Short are not returned directly, only their fills
            // and Event.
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

/*
 * Sorts each bar into one of six trend phases from the close against its 50- and 200-bar averages
 * and sums the phase values into a TD score. That score is combined with the most recent Aroon
 * extreme to produce Long and Short state series. Run returns those two series and their shaded
 * fills, with no crossing event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_TADP : FormulaBase {
        public double N;
        public HK_PS_Aroon_Reversal_w_TADP() {
            // N feeds the Aroon formula strings by name, default 14 within 3 to 100.
            AddParam("N", "14", "3", "100", "", FormulaParamType.Integer);
        }
        #region implemented abstract members of FormulaBase
        public override FormulaPackage Run (IDataProvider DP) {
            DataProvider = DP;
            var ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // The six tests cover every possible ordering of ML1, ML2 and the close, so at most
            // one is nonzero on a bar and TD lies between -3 and 3. Any exact equality leaves all
            // six at 0.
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

            // Example: with ML1 100 and ML2 110, a close of 105 meets only RecP, so TD is 1; a
            // close of 95 meets only BearP, so TD is -3.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            var A1 = FML(DP, "Aroon(N)[Up]");
            A1.Name = "A1";

            var A2 = FML(DP, "Aroon(N)[Down]");
            A2.Name = "A2";

            // A and B are opposite Aroon extremes and never hold on the same bar.
            var A = A1 == 100 & A2 == 0;
            A.Name = "a";
            var B = A1 == 0 & A2 == 100;
            B.Name = "b";

            // A positive TD means the RecP, AcumP or BullP phase.
            var Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // A negative TD means the WarnP, DispP or BearP phase; TD of 0 blocks both sides.
            var Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var longFill = FILLRGN(Long > 0, 0, Long);
            longFill.SetAttrs("Brush#50008000");
            var shortFill = FILLRGN(Short > 0, 0, Short);
            shortFill.SetAttrs("Brush#50800000");
            // The raw 0/1 Long and Short series are returned alongside their fills, so the states
            // themselves are plotted.
            return new FormulaPackage(new FormulaData[] { Long, Short, longFill, shortFill}, "");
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
        #endregion
    }
}

/*
 * Computes a three-bar range switch. Each close is checked against the previous bar's three-bar
 * high and low to set the D1 and D2 levels, and crossings through those levels set Long or Short.
 * Both flags are returned together with their shaded fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]

    public class HK_PS_3_Day_Range_Switch : FormulaBase {
        public HK_PS_3_Day_Range_Switch() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            // A close above the prior bar's three-bar high (from H, H[1] and H[2]) moves D1 to the
            // three-bar low; otherwise D1 stays at the three-bar high.
            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2)))); D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2)))); D2.Name = "D2";
            FormulaData a = CROSS(C, D1); a.Name = "a";
            FormulaData b = CROSS(D2, C); b.Name = "b";
            // Long holds while the up-crossing a is more recent than the down-crossing b. When the
            // two counts are equal, neither flag is set.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData v1 = FILLRGN(Long > 0, 0, Long); v1.SetAttrs("Brush#50008000");
            FormulaData v2 = FILLRGN(Short > 0, 0, Short); v2.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Long, Short, v1, v2 }, "");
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

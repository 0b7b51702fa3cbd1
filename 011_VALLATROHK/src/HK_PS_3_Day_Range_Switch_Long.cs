/*
 * Uses the same three-bar range switch as the system formula to set Long and Short. It returns
 * only the two shaded fills and Event, which marks the bar where Long turns on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]

    public class HK_PS_3_Day_Range_Switch_Long : FormulaBase {
        public HK_PS_3_Day_Range_Switch_Long() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2)))); D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2)))); D2.Name = "D2";
            FormulaData a = CROSS(C, D1); a.Name = "a";
            FormulaData b = CROSS(D2, C); b.Name = "b";
            // Long holds while the up-crossing a is more recent than the down-crossing b; equal
            // counts leave both flags off.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData v1 = FILLRGN(Long > 0, 0, Long); v1.SetAttrs("Brush#50008000");
            FormulaData v2 = FILLRGN(Short > 0, 0, Short); v2.SetAttrs("Brush#50800000");
            // Long is 0 or 1, so crossing 0.5 marks the bar where it switches from 0 to 1. No
            // trend score filters this event.
            FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { v1, v2, Event }, "");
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

/*
 * Shades bars where the latest four-bar breakout direction agrees with a 65-bar trend filter, and
 * flags the bar where each short stretch begins. DataProvider is assigned first because every
 * later series reads prices through it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_65CC_Short : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Condition 1 (Old TDR): (NOT attached to any colour)
            var TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            // Consolidation for all
            var D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), REF(H, 2));
            D1.Name = "D1";
            var D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), REF(L, 2));
            D2.Name = "D2";
            var a = CROSS(C, D1);
            a.Name = "a";
            var b = CROSS(D2, C);
            b.Name = "b";
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Equal bar counts, such as both crosses landing on one bar, give neither Long nor
            // Short.
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var Fill1 = FILLRGN(Long > 0, 0, Long);
            Fill1.SetAttrs("Brush#50008000");
            var Fill2 = FILLRGN(Short > 0, 0, Short);
            Fill2.SetAttrs("Brush#50800000");
            // Short comes from comparisons, so crossing 0.5 picks the bar where it turns from 0 to
            // 1.
            var Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Fill1, Fill2, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

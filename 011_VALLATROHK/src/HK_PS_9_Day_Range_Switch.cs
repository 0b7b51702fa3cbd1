/*
 * Turns 9-bar high/low breakouts into a long or short state and shades the chart by it. D15 and
 * D16 switch between the 9-bar high and low on breakouts, closes crossing them mark events, and
 * the more recent event sets Long9 or Short9.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_9_Day_Range_Switch : FormulaBase
    {
        public HK_PS_9_Day_Range_Switch()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The nested MAX covers the current and 8 prior highs, 9 bars in all; REF(...,1)
            // compares the close with the window ending one bar back, so the current bar's own
            // high cannot block a breakout.
            var D15 = (IF(C > REF(MAX(H, MAX(REF(H, 1.0), MAX(REF(H, 2.0), (MAX(REF(H, 3.0), MAX(REF(H, 4.0), MAX(REF(H, 5.0), MAX(REF(H, 6.0), MAX(REF(H, 7.0), REF(H, 8)))))))))), 1.0), MIN(L, MIN(REF(L, 1.0), MIN(REF(L, 2.0), (MIN(REF(L, 3.0), MIN(REF(L, 4.0), MIN(REF(L, 5.0), MIN(REF(L, 6.0), MIN(REF(L, 7.0), REF(L, 8)))))))))), MAX(H, MAX(REF(H, 1.0), MAX(REF(H, 2.0), (MAX(REF(H, 3.0), MAX(REF(H, 4.0), MAX(REF(H, 5.0), MAX(REF(H, 6.0), MAX(REF(H, 7.0), REF(H, 8))))))))))));
            D15.Name = "D15";
            // Mirror of D15: a close below the previous 9-bar low lifts the line to the 9-bar
            // high.
            var D16 = (IF(C < REF(MIN(L, MIN(REF(L, 1.0), MIN(REF(L, 2.0), (MIN(REF(L, 3.0), MIN(REF(L, 4.0), MIN(REF(L, 5.0), MIN(REF(L, 6.0), MIN(REF(L, 7.0), REF(L, 8)))))))))), 1.0), MAX(H, MAX(REF(H, 1.0), MAX(REF(H, 2.0), (MAX(REF(H, 3.0), MAX(REF(H, 4.0), MAX(REF(H, 5.0), MAX(REF(H, 6.0), MAX(REF(H, 7.0), REF(H, 8)))))))))), MIN(L, MIN(REF(L, 1.0), MIN(REF(L, 2.0), (MIN(REF(L, 3.0), MIN(REF(L, 4.0), MIN(REF(L, 5.0), MIN(REF(L, 6.0), MIN(REF(L, 7.0), REF(L, 8))))))))))));
            D16.Name = "D16";
            var A9 = (CROSS(C, D15));
            A9.Name = "A9";
            var B9 = (CROSS(D16, C));
            B9.Name = "B9";
            // Equal counts, as when both crosses fall on the same bar, make both Long9 and Short9
            // false.
            var Long9 = (BARSSINCE(A9) < BARSSINCE(B9));
            Long9.Name = "Long9";
            Long9.SetAttrs("ColorGreen");
            var Short9 = (BARSSINCE(A9) > BARSSINCE(B9));
            Short9.Name = "Short9";
            Short9.SetAttrs("ColorRed");
            var BGC1 = (FILLRGN(Long9 > 0, 0, Long9));
            BGC1.SetAttrs("Brush#50008000");
            var BGC2 = (FILLRGN(Short9 > 0, 0, Short9));
            BGC2.SetAttrs("Brush#50800000");
            // D15, D16, A9 and B9 stay internal; only the two states and their fills are output.
            return new FormulaPackage(new[] { Long9, Short9, BGC1, BGC2 }, "");
        }

        public override string LongName => "System";

        public override string Description => "";
    }
}

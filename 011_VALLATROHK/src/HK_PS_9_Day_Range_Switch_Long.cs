/*
 * Emits a one-bar event when the 9-bar range breakout state turns long. Long9 is computed as in
 * the two-sided system, and Event marks the bar where it switches from 0 to 1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_9_Day_Range_Switch_Long : FormulaBase
    {
        public HK_PS_9_Day_Range_Switch_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A close above the previous bar's 9-bar high (this bar and 8 prior) drops the line to
            // the 9-bar low; otherwise it sits at the 9-bar high.
            var D15 = (IF(C > REF(MAX(H, MAX(REF(H, 1.0), MAX(REF(H, 2.0), (MAX(REF(H, 3.0), MAX(REF(H, 4.0), MAX(REF(H, 5.0), MAX(REF(H, 6.0), MAX(REF(H, 7.0), REF(H, 8)))))))))), 1.0), MIN(L, MIN(REF(L, 1.0), MIN(REF(L, 2.0), (MIN(REF(L, 3.0), MIN(REF(L, 4.0), MIN(REF(L, 5.0), MIN(REF(L, 6.0), MIN(REF(L, 7.0), REF(L, 8)))))))))), MAX(H, MAX(REF(H, 1.0), MAX(REF(H, 2.0), (MAX(REF(H, 3.0), MAX(REF(H, 4.0), MAX(REF(H, 5.0), MAX(REF(H, 6.0), MAX(REF(H, 7.0), REF(H, 8))))))))))));
            D15.Name = "D15";
            var D16 = (IF(C < REF(MIN(L, MIN(REF(L, 1.0), MIN(REF(L, 2.0), (MIN(REF(L, 3.0), MIN(REF(L, 4.0), MIN(REF(L, 5.0), MIN(REF(L, 6.0), MIN(REF(L, 7.0), REF(L, 8)))))))))), 1.0), MAX(H, MAX(REF(H, 1.0), MAX(REF(H, 2.0), (MAX(REF(H, 3.0), MAX(REF(H, 4.0), MAX(REF(H, 5.0), MAX(REF(H, 6.0), MAX(REF(H, 7.0), REF(H, 8)))))))))), MIN(L, MIN(REF(L, 1.0), MIN(REF(L, 2.0), (MIN(REF(L, 3.0), MIN(REF(L, 4.0), MIN(REF(L, 5.0), MIN(REF(L, 6.0), MIN(REF(L, 7.0), REF(L, 8))))))))))));
            D16.Name = "D16";
            var A9 = (CROSS(C, D15));
            A9.Name = "A9";
            var B9 = (CROSS(D16, C));
            B9.Name = "B9";
            // True while the last close crossing above D15 is more recent than the last close
            // crossing below D16.
            var Long9 = (BARSSINCE(A9) < BARSSINCE(B9));
            Long9.Name = "Long9";
            Long9.SetAttrs("ColorGreen");
            // Long9 is 0 or 1, so crossing 0.5 fires only on the bar it changes from false to
            // true.
            var Event = (CROSS(Long9, 0.5));
            Event.Name = "Event";
            return new FormulaPackage(new[] { Long9, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

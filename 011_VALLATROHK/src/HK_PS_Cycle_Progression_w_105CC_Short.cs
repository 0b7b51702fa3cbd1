/*
 * Emits a one-bar event where the Short condition switches on, using the same 105-bar filter and
 * close-direction counts as the Long event. Short holds where the condition with more down closes
 * than up closes has the larger BARSSINCE count and all of the last five closes are below the 105
 * average. Only the two shaded regions and the event go into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// 逐级滑动止损系统（含105均线保护止损线）
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_105CC_Short : FormulaBase
    {
        public double N;

        public HK_PS_Cycle_Progression_w_105CC_Short()
        {
            // N sets the window for the up and down close counts; Run reads the field of the same
            // name.
            AddParam("N", "5", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // CC9: 105均线保护止损
            var belowMaCount = SUM((C < MA(C, 105)), 5);

            var td = IF((belowMaCount > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1, 0));
            td.Name = "TD";
            td.SetAttrs("colorstick");

            // "逐级滑动止损A"
            var downDominant = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            downDominant.Name = "a";

            // "逐级滑动止损B"
            var upDominant = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            upDominant.Name = "b";

            // "逐级滑动止损"
            var longSignal = (BARSSINCE(downDominant) < BARSSINCE(upDominant)) & (td > 0);
            longSignal.Name = "Long";
            longSignal.SetAttrs("ColorGreen");

            // "逐级滑动止损2"
            var shortSignal = (BARSSINCE(downDominant) > BARSSINCE(upDominant)) & (td < 0);
            shortSignal.Name = "Short";
            shortSignal.SetAttrs("ColorRed");

            var kk4 = FILLRGN(longSignal > 0, 0, longSignal);
            kk4.SetAttrs("Brush#50008000");

            var kk5 = FILLRGN(shortSignal > 0, 0, shortSignal);
            kk5.SetAttrs("Brush#50800000");

            // Short is 0 or 1, so crossing 0.5 fires only where it turns on: 0,1,1,0,1 fires on
            // the second and fifth bars.
            var event_ = CROSS(shortSignal, 0.5);
            event_.Name = "Event";

            return new FormulaPackage(new FormulaData[] {
            kk4,kk5,event_
            });
        }

        #region Formula Header

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}

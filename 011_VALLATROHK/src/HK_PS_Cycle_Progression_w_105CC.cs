/*
 * Computes long and short regime flags: Long or Short holds only where a 105-bar close-average
 * filter agrees with whichever close-direction condition has the smaller BARSSINCE count. Run
 * builds every series from the provider it receives and returns the two signals with their shaded
 * regions.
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
    public class HK_PS_Cycle_Progression_w_105CC : FormulaBase
    {
        /// <summary>
        /// Window in bars for counting up and down closes; Run reads this field, which the
        /// constructor registers by name.
        /// </summary>
        public double N;

        public HK_PS_Cycle_Progression_w_105CC()
        {
            AddParam("N", "5", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // CC9: 105均线保护止损
            var belowMaCount = SUM((C < MA(C, 105)), 5);

            // Each 5-bar sum counts closes on one side of the 105 average, so td is -1 or +1 only
            // when all five agree; four of five above leaves it at 0.
            var td = IF((belowMaCount > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1, 0));
            td.Name = "TD";
            td.SetAttrs("colorstick");

            // "逐级滑动止损A"
            var downDominant = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            downDominant.Name = "B";

            // "逐级滑动止损B"
            var upDominant = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            upDominant.Name = "A";

            // "逐级滑动止损"
            var longSignal = (BARSSINCE(upDominant) < BARSSINCE(downDominant)) & (td > 0);
            longSignal.Name = "Long";
            longSignal.SetAttrs("ColorGreen");

            // "逐级滑动止损2"
            var shortSignal = (BARSSINCE(upDominant) > BARSSINCE(downDominant)) & (td < 0);
            shortSignal.Name = "Short";
            shortSignal.SetAttrs("ColorRed");

            var kk4 = FILLRGN(longSignal > 0, 0, longSignal);
            kk4.SetAttrs("Brush#50008000");

            var kk5 = FILLRGN(shortSignal > 0, 0, shortSignal);
            kk5.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] {
            longSignal,shortSignal,kk4,kk5
            });
        }

        #region Formula Header

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}

/*
 * Marks the bar on which a short state begins. The trend state TD comes from the last five closes
 * against their 65-bar moving average. The side comes from whichever was more recent: the N-bar
 * linear-regression value above, or below, the N-bar average. Run returns both shaded regions plus
 * this alert series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_65CC_Short : FormulaBase
    {
        public double N;
        public HK_PS_Linear_Regression_Crossover_w_65CC_Short()
        {
            // N defaults to 21 within 2 to 100 and feeds both LRC and MA below.
            AddParam("N", "21", "2", "100", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With closes below the average on 5 of 5 bars, TD = -1; at 3 of 5 on either side, TD
            // = 0.
            var TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            var a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            var b = LRC(C, N) < MA(C, N);
            b.Name = "b";

            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // A bar is short when b was true more recently than a and TD is negative.
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var LongF = FILLRGN(Long > 0, 0, Long);
            LongF.SetAttrs("Brush#50008000");
            var ShortF = FILLRGN(Short > 0, 0, Short);
            ShortF.SetAttrs("Brush#50800000");

            // Short holds 0 or 1, so this fires where it turns from 0 to 1.
            var HK_ALERT1 = CROSS(Short, 0.5);

            HK_ALERT1.Name = "Event";

            return new FormulaPackage(new FormulaData[] { LongF, ShortF, HK_ALERT1 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

/*
 * Marks the bar on which a long state begins. A trend state TD comes from the last five closes
 * measured against their 65-bar moving average. The side comes from which happened more recently:
 * the N-bar linear-regression value rising above, or falling below, the N-bar average. Run builds
 * every series from the supplied data provider and returns the two shaded regions and the alert
 * series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_65CC_Long : FormulaBase
    {
        public double N;
        public HK_PS_Linear_Regression_Crossover_w_65CC_Long()
        {
            AddParam("N", "21", "2", "100", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that C and MA read this call's data.
            DataProvider = DP;

            // TD is -1 only when all five closes are below the 65-bar average (sum 5 > 4) and +1
            // when all five are above; four of five gives 0.
            var TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            var a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            var b = LRC(C, N) < MA(C, N);
            b.Name = "b";

            // A bar is long when a was true more recently than b and TD is positive; equal counts
            // give neither side.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var LongF = FILLRGN(Long > 0, 0, Long);
            LongF.SetAttrs("Brush#50008000");
            var ShortF = FILLRGN(Short > 0, 0, Short);
            ShortF.SetAttrs("Brush#50800000");

            // Long holds 0 or 1, so crossing 0.5 picks the bar where it switches on.
            var HK_ALERT1 = CROSS(Long, 0.5);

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

/*
 * Raises an event on the bar where a short state begins. The state is the N-bar linear-regression
 * crossover, filtered by a trend score TD. TD is built from the close and its 50- and 200-bar
 * moving averages, with six regime series each contributing a fixed score. Run returns both shaded
 * regions plus this alert series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_TADP_Short : FormulaBase
    {
        public double N;
        public HK_PS_Linear_Regression_Crossover_w_TADP_Short()
        {
            AddParam("N", "21", "2", "100", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series so that CLOSE and C come from this call's data.
            DataProvider = DP;

            var ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // Each regime needs three strict comparisons to hold. ML1 < ML2 with the close between
            // them scores 1, and the mirrored case scores -1.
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

            // Only one regime can hold per bar, so TD lies in -3..3. For example, ML1 = 90, ML2 =
            // 100 and close 80 gives BearP = -3 and TD = -3, which allows the short side.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;

            TD.Name = "TD";

            var a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            var b = LRC(C, N) < MA(C, N);
            b.Name = "b";

            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // The short side needs b to be more recent than a and TD < 0. When both bar counts are
            // equal, neither side is set.
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var LongF = FILLRGN(Long > 0, 0, Long);
            LongF.SetAttrs("Brush#50008000");
            var ShortF = FILLRGN(Short > 0, 0, Short);
            ShortF.SetAttrs("Brush#50800000");

            // Short is 0 or 1, so crossing 0.5 fires on its first bar.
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

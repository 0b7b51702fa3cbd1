/*
 * Scores the close against its 50-bar and 200-bar averages, and uses that score to gate four-bar
 * breakout directions. It returns the long and short fills plus an event on the first bar of each
 * long stretch. DataProvider must be set before any series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_TADP_Long : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Condition 2 (New TDR): Switch Strong & Weak - included in Range Switch Indicator
            var ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            //Condition a
            var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            // AcumP shows greater last twice as the position of price falls within support and resistance tolerance level, twice as confident.

            var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // TD is zero on any tie between ML1, ML2 and CLOSE, which blocks both Long and Short.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            // Consolidation for all
            var D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), REF(H, 2));
            D1.Name = "D1";
            var D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), REF(L, 2));
            D2.Name = "D2";
            var a = CROSS(C, D1);
            a.Name = "a";
            var b = CROSS(D2, C);
            b.Name = "b";
            // Long is set when the close crossed D1 more recently than D2 crossed the close, and
            // TD is between 1 and 3.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var Fill1 = FILLRGN(Long > 0, 0, Long);
            Fill1.SetAttrs("Brush#50008000");
            var Fill2 = FILLRGN(Short > 0, 0, Short);
            Fill2.SetAttrs("Brush#50800000");

            // New Event
            var Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Fill1, Fill2 , Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

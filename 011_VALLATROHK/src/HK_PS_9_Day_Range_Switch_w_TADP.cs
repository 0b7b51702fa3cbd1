/*
 * Runs the same 9-bar breakout long/short logic, gated by a trend score instead. The score comes
 * from the 50- and 200-bar averages and where the close sits against them. Regime flags are summed
 * into TD, and Long or Short holds when the latest breakout side matches TD's sign.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_9_Day_Range_Switch_w_TADP : JalveVel.Edge.Scripting.FormulaBase
    {
        public override string LongName => "System";
        public override string Description => "";
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // The six flags cover each strict ordering of close, ML1 and ML2 that can occur. Close
            // above ML2 but below ML1 while ML1 is under ML2 is impossible, and so is its mirror,
            // so at most one flag is nonzero.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // TD lies in -3..3. ML1 above ML2 with the close above both gives 3, and a close
            // between them with ML1 below ML2 gives 1. Any tie among the three gives 0, because
            // every flag uses strict comparisons.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            // Compares the close with the prior bar's 9-bar highest high. It yields the 9-bar
            // lowest low after a break above, else the highest high; D16 mirrors this for lows.
            FormulaData D15 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))));
            D15.Name = "D15";
            FormulaData D16 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))));
            D16.Name = "D16";
            FormulaData A9 = CROSS(C, D15);
            A9.Name = "A9";
            FormulaData B9 = CROSS(D16, C);
            B9.Name = "B9";
            // Long holds when the close-over-D15 cross is newer than the D16-over-close cross and
            // TD is 1, 2 or 3. Short needs the reverse with TD from -1 to -3.
            FormulaData Long = BARSSINCE(A9) < BARSSINCE(B9) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(A9) > BARSSINCE(B9) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData Fill1 = FILLRGN(Long > 0, 0, Long);
            Fill1.SetAttrs("Brush#50008000");
            FormulaData Fill2 = FILLRGN(Short > 0, 0, Short);
            Fill2.SetAttrs("Brush#50800000");
            FormulaData Fill3 = FILLRGN(Long == 0 & Short == 0, 0, 1);
            Fill3.SetAttrs("Brush#501E90FF");
            // TD and the flags reach the output only through Long and Short.
            return new FormulaPackage(new FormulaData[] { Long, Short, Fill1, Fill2, Fill3 }, "");

        }
    }
}

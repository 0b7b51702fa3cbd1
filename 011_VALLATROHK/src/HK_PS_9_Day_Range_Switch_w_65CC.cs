/*
 * Shows when a 9-bar breakout agrees with a 65-bar trend. The trend filter gives -1, 0 or 1. A
 * switching 9-bar high/low level is computed, and crosses of the close through it are recorded.
 * Green or red bands mark bars where the most recent breakout side matches the trend, and a third
 * band marks all other bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_9_Day_Range_Switch_w_65CC : JalveVel.Edge.Scripting.FormulaBase
    {
        public override string LongName => "System";
        public override string Description => "";
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // TD is -1 only if all 5 latest closes are below the 65-bar average, since a 5-bar SUM
            // above 4 means 5 of 5. It is 1 if all 5 are above, otherwise 0; for example, 4 of 5
            // below gives 0.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            // H plus its 8 prior values span 9 bars, shifted back one bar. A close above that
            // prior high switches D15 to the 9-bar lowest low; otherwise D15 is the 9-bar highest
            // high.
            FormulaData D15 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))));
            D15.Name = "D15";
            // Mirror of D15: a close below the prior 9-bar lowest low gives the highest high,
            // otherwise the lowest low.
            FormulaData D16 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))));
            D16.Name = "D16";
            FormulaData A9 = CROSS(C, D15);
            A9.Name = "A9";
            FormulaData B9 = CROSS(D16, C);
            B9.Name = "B9";
            // Long needs the close-over-D15 cross to be more recent than the D16-over-close cross,
            // and TD must be 1. Equal bar counts give neither Long nor Short.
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
            // Shades bars where neither Long nor Short holds.
            FormulaData Fill3 = FILLRGN(Long == 0 & Short == 0, 0, 1);
            Fill3.SetAttrs("Brush#501E90FF");
            return new FormulaPackage(new FormulaData[] { Long, Short, Fill1, Fill2, Fill3 }, "");

        }
    }
}

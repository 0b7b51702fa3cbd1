/*
 * Combines the nine-bar range switch with a 105-bar moving-average trend filter to mark long,
 * short and undecided bars, and returns those states with shaded regions for a chart. TD is
 * computed first and gates both state series. The fill series are built from Long and Short, so
 * they must come after them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_9_Day_Range_Switch_w_105CC : FormulaBase
    {
        public HK_PS_9_Day_Range_Switch_w_105CC()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // SUM of a 0/1 condition over 5 bars exceeds 4 only when all five closes sit on one
            // side of the average: five closes above it give 1, while four above and one below
            // give 0.
            FormulaData TD = IF((SUM(C < MA(C, 105), 5) > 4), -1, IF((SUM(C > MA(C, 105), 5) > 4), 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            FormulaData D15 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))));
            D15.Name = "D15";
            FormulaData D16 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))));
            D16.Name = "D16";
            FormulaData A9 = CROSS(C, D15);
            A9.Name = "A9";
            FormulaData B9 = CROSS(D16, C);
            B9.Name = "B9";
            // C# evaluates the comparisons before &, so this means the last cross was upward and
            // TD is 1.
            FormulaData Long = BARSSINCE(A9) < BARSSINCE(B9) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Equal bar counts satisfy neither Long nor Short.
            FormulaData Short = BARSSINCE(A9) > BARSSINCE(B9) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Shades between 0 and the Long value on bars where Long is set; ToExitShort does the
            // same for Short.
            FormulaData ToExitLong = FILLRGN(Long > 0, 0, Long);
            ToExitLong.SetAttrs("Brush#50008000");
            FormulaData ToExitShort = FILLRGN(Short > 0, 0, Short);
            ToExitShort.SetAttrs("Brush#50800000");
            // Shades from 0 to 1 wherever neither state holds, for example when TD is 0 or the
            // range switch points against TD.
            FormulaData Ambiguit = FILLRGN(Long == 0 & Short == 0, 0, 1);
            Ambiguit.SetAttrs("Brush#501E90FF");

            return new FormulaPackage(new FormulaData[] { Long, Short, ToExitLong, ToExitShort, Ambiguit }, "");

        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}

/*
 * Scores the order of three shifted weighted averages of (H + L) / 2 on each bar and derives
 * signals from changes in that score. Six tests, one for each strict ordering, are paired with 2,
 * 1, 1, -1, -1 and -2. At most one test holds on a bar, so Total lies in -2..2 and is 0 whenever
 * two lines are equal. Total is then lagged 1 to 4 bars, passed to MA over 3, and compared with
 * its previous bar to find the bar where it first reaches a new level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Profitunity_Template : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Profitunity_Template()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData bcl1 = REF(WMA((H + L) / 2, 5), 3); bcl1.Name = "A1"; bcl1.SetAttrs("ColorGreen");
            FormulaData bcl2 = REF(WMA((H + L) / 2, 8), 5); bcl2.Name = "A2"; bcl2.SetAttrs("ColorRed");
            FormulaData bcl3 = REF(WMA((H + L) / 2, 13), 8); bcl3.Name = "A3"; bcl3.SetAttrs("ColorBlue");
            FormulaData P2 = IF(bcl1 > bcl2 & bcl2 > bcl3, 2, 0); P2.Name = "P2";
            FormulaData P1a = IF(bcl1 > bcl3 & bcl3 > bcl2, 1, 0); P1a.Name = "P1a";
            FormulaData P1b = IF(bcl2 > bcl1 & bcl1 > bcl3, 1, 0); P1b.Name = "P1b";
            FormulaData M1a = IF(bcl2 > bcl3 & bcl3 > bcl1, -1, 0); M1a.Name = "M1a";
            FormulaData M1b = IF(bcl3 > bcl1 & bcl1 > bcl2, -1, 0); M1b.Name = "M1b";
            FormulaData M2 = IF(bcl3 > bcl2 & bcl2 > bcl1, -2, 0); M2.Name = "M2";
            FormulaData sum = P2 + P1a + P1b + M2 + M1a + M1b; sum.Name = "Total"; sum.SetAttrs("ColorBlack");
            FormulaData suma = MA(sum, 3); suma.Name = "TotalA";
            FormulaData sum1 = REF(sum, 1); sum1.Name = "R1Total";
            FormulaData sum2 = REF(sum, 2); sum2.Name = "R2Total";
            FormulaData sum3 = REF(sum, 3); sum3.Name = "R3Total";
            FormulaData sum4 = REF(sum, 4); sum4.Name = "R4Total";
            // Each Cond series marks only the first bar at its level: Total going 0, 1, 1 sets
            // CondP1 on the second bar and not on the third.
            FormulaData cond1 = sum == -2 & REF(sum, 1) != -2; cond1.Name = "CondM2";
            FormulaData cond2 = sum == -1 & REF(sum, 1) != -1; cond2.Name = "CondM1";
            FormulaData cond4 = sum == 2 & REF(sum, 1) != 2; cond4.Name = "CondP2";
            FormulaData cond3 = sum == 1 & REF(sum, 1) != 1; cond3.Name = "CondP1";
            // Total moving from -2 to -1 sets CondM1 and rises, giving 1; moving from 0 to -1 also
            // sets CondM1 but falls, giving -2. Reaching 2 can only be a rise (3) and reaching -2
            // only a fall (-3).
            FormulaData sum5 = IF(cond4 == 1 & sum > REF(sum, 1), 3, IF(cond3 == 1 & sum > REF(sum, 1), 2, IF(cond2 == 1 & sum > REF(sum, 1), 1, IF(cond1 == 1 & sum < REF(sum, 1), -3, IF(cond2 == 1 & sum < REF(sum, 1), -2, IF(cond3 == 1 & sum < REF(sum, 1), -1, 0)))))); sum5.Name = "Signals";
            // Only the sign is tested, so scores 1 and 2 both map to 1.
            FormulaData sum6 = IF(sum > 0, 1, 0); sum6.Name = "Signal2";

            return new FormulaPackage(new FormulaData[] { sum, suma, sum1, sum2, sum3, sum4, sum5, sum6 }, "");

        }

        public override string LongName
        {
            get
            { return "Template";}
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

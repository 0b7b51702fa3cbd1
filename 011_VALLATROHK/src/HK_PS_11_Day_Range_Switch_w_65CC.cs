/*
 * Builds a long/short regime indicator from the close, high and low series: a 65-bar
 * moving-average trend filter combined with breakouts of an 11-bar high/low channel. The channel
 * crossings and trend filter feed Long and Short, which are drawn as shaded regions, with a third
 * band where neither holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_11_Day_Range_Switch_w_65CC : FormulaBase
    {
        public HK_PS_11_Day_Range_Switch_w_65CC() : base() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // SUM of a 0/1 comparison over 5 bars exceeds 4 only when all five closes sit on the
            // same side of the 65-bar average; four above and one equal gives 0.
            var TD = IF((SUM((C < MA(C, 65)), 5) > 4), -1, IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            // The nested MAX/MIN chains span the current bar and the ten before it; once the close
            // beats the prior bar's 11-bar high, the level switches to the 11-bar low, otherwise
            // it stays at the high.
            var D19 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10)))))))))))); D19.Name = "D19";
            var D20 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10)))))))))))); D20.Name = "D20";
            var A11 = CROSS(C, D19); A11.Name = "A11";
            var B11 = CROSS(D20, C); B11.Name = "B11";
            // Long needs the latest upward cross to be more recent than the latest downward one,
            // plus TD at +1; equal counts satisfy neither Long nor Short.
            var Long = BARSSINCE(A11) < BARSSINCE(B11) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(A11) > BARSSINCE(B11) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            var P1 = FILLRGN(Long > 0, 0, Long); P1.SetAttrs("Brush#50008000");
            var P2 = FILLRGN(Short > 0, 0, Short); P2.SetAttrs("Brush#50800000");
            // Bars where both flags are zero get a band from 0 to 1.
            var P3 = FILLRGN(Long == 0 & Short == 0, 0, 1); P3.SetAttrs("Brush#501E90FF");

            return new FormulaPackage(new[] {Long, Short, P1, P2, P3}, "");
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

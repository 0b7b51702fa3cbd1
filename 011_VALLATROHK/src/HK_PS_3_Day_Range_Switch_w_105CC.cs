/*
 * Adds a 105-bar trend filter to the three-bar range switch, so the long or short state holds only
 * when the switch and the trend agree. It shades long, short and neutral stretches. Run builds the
 * trend series first, then the channel levels and crossings, and then combines them, with the data
 * provider set before any series is read.
 */
using JalveVel.Edge;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_3_Day_Range_Switch_w_105CC : FormulaBase
    {

        public HK_PS_3_Day_Range_Switch_w_105CC()
            : base()
        {
        }

        public override string LongName
        {
            get
            {
                return "System";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // If all five of the last five closes are below the 105-bar average, the sum is 5 > 4
            // and TD is -1. If all five are above, TD is 1. Any mix, such as 4 of 5, gives 0.
            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2))));
            D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2))));
            D2.Name = "D2";
            FormulaData CrossAbove = CROSS(C, D1);
            CrossAbove.Name = "a";
            FormulaData CrossBelow = CROSS(D2, C);
            CrossBelow.Name = "b";
            // In C#, < and > bind tighter than &, so this means the switch favours long and TD is
            // positive.
            FormulaData Long = BARSSINCE(CrossAbove) < BARSSINCE(CrossBelow) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(CrossAbove) > BARSSINCE(CrossBelow) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData F_Long = FILLRGN(Long > 0, 0, Long);
            F_Long.SetAttrs("Brush#50008000");
            FormulaData F_Short = FILLRGN(Short > 0, 0, Short);
            F_Short.SetAttrs("Brush#50800000");
            // The neutral shading also covers bars where the switch and the trend disagree, for
            // example when the switch is long but TD is 0 or -1.
            FormulaData F_none = FILLRGN(Long == 0 & Short == 0, 0, 1);
            F_none.SetAttrs("Brush#501E90FF");
            return new FormulaPackage(new FormulaData[] { Long, Short, F_Long, F_Short, F_none }, "");
        }
    }
}

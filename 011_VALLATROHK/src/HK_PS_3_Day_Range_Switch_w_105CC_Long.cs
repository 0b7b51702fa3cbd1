/*
 * Computes the same trend-filtered range switch as the system formula but publishes only the long
 * and short shading, plus an event on the bar where the filtered long state begins. The trend
 * series must exist before Long and Short combine it with the crossing comparison, and the
 * provider is assigned first so every series reads the same bars.
 */
using JalveVel.Edge;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_3_Day_Range_Switch_w_105CC_Long : FormulaBase
    {

        public HK_PS_3_Day_Range_Switch_w_105CC_Long()
            : base()
        {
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
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Five closes in a row on one side of the 105-bar average are needed. A single close
            // on the other side keeps TD at 0 for the next five bars.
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
            // Because of operator precedence, this reads as the crossing comparison AND TD > 0,
            // which yields 0 or 1.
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
            // Long can turn on in two ways: the switch flips long while TD is already 1, or TD
            // reaches 1 while the switch is long. The event fires in either case.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { F_Long, F_Short, Event }, "");
        }
    }
}

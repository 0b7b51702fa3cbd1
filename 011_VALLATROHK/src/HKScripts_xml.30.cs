/*
 * Builds a seven-bar channel switch from closes, highs and lows. On each bar the close is tested
 * against the previous bar's seven-bar highest high and lowest low, and a trigger line flips to
 * the opposite side of the channel when one of them is broken. A close crossing up through one
 * trigger or down through the other marks a switch, and whichever switch is more recent sets a 0/1
 * long or short state. All three formulas rebuild the same chain on their own: the first plots and
 * shades the states, and the other two turn the long state into a one-bar event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Returns the long and short states as lines plus two shaded regions, so a chart can show
    /// which side of the switch each bar is on.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_PS_7_Day_Range_Switch: FormulaBase
    {
        public HK_PS_7_Day_Range_Switch() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Variable0 = C;
            // This is the highest high of bars 0 to 6, taken from the bar before. Because of that
            // shift, the current bar's own high cannot raise the level the close must beat.
            var Variable1= REF(MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))), 1);
            // When the close breaks above the prior seven-bar high, D11 moves down to the current
            // seven-bar low; otherwise it stays at the seven-bar high. For example, if the last
            // bar closed at 13 under a high of 14 and this bar closes at 15 > 14, D11 drops to a
            // low such as 9. The close then moves from below D11 to above it, which fires A7.
            FormulaData Variable2= IF(Variable0>Variable1,MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))),MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))));
            Variable2.Name = "D11";
            // D12 mirrors D11: when the close breaks below the prior seven-bar low, it jumps up to
            // the seven-bar high; otherwise it stays at the low.
            FormulaData Variable3= IF(Variable0<REF(MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))), 1),MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))),MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))));
            Variable3.Name = "D12";
            FormulaData a7 = CROSS(Variable0, Variable2);
            a7.Name = "A7";
            // The arguments are reversed, so B7 marks the close falling through D12 from above.
            FormulaData b7 = CROSS(Variable3,Variable0);
            b7.Name = "B7";
            // This is 1 when the last upward switch is more recent than the last downward one. For
            // example, A7 two bars ago and B7 five bars ago gives 2 < 5, so the value is 1. When
            // both counts are equal, Long7 and Short7 are both 0.
            FormulaData Long7 = BARSSINCE(a7) < BARSSINCE(b7);
            Long7.Name = "Long7";
            Long7.SetAttrs("ColorGreen");
            FormulaData Short7 = BARSSINCE(a7) > BARSSINCE(b7);
            Short7.Name = "Short7";
            Short7.SetAttrs("ColorRed");
            // Only bars whose state is 1 are shaded, from 0 up to the state line.
            FormulaData Variable4= FILLRGN(Long7>0, 0, Long7);
            Variable4.SetAttrs("Brush#50008000");
            FormulaData Variable5= FILLRGN(Short7>0, 0, Short7);
            Variable5.SetAttrs("Brush#50800000");
            return new FormulaPackage(new FormulaData[] { Long7, Short7, Variable4, Variable5 },"");
        }
        public override string LongName
        {
            get { return "System";}
        }
        public override string Description
        {
            get { return "";}
        }
    }
    [UserCategoryAttribute("HK")]
    public class HK_PS_7_Day_Range_Switch_Long: FormulaBase
    {
        public HK_PS_7_Day_Range_Switch_Long() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Variable0 = C;
            var Variable1= REF(MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))), 1);
            FormulaData Variable2= IF(Variable0>Variable1,MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))),MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))));
            Variable2.Name = "D11";
            FormulaData Variable3= IF(Variable0<REF(MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))), 1),MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))),MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))));
            Variable3.Name = "D12";
            FormulaData a7 = CROSS(Variable0, Variable2);
            a7.Name = "A7";
            FormulaData b7 = CROSS(Variable3,Variable0);
            b7.Name = "B7";
            FormulaData Long7 = BARSSINCE(a7) < BARSSINCE(b7);
            Long7.Name = "Long7";
            Long7.SetAttrs("ColorGreen");
            // Long7 moves only between 0 and 1, so crossing 0.5 fires on the first bar of a long
            // state.
            FormulaData Event= CROSS(Long7, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event },"");
        }
        public override string LongName
        {
            get { return "Event";}
        }
        public override string Description
        {
            get { return "";}
        }
    }
    [UserCategoryAttribute("HK")]
    public class HK_PS_7_Day_Range_Switch_Short: FormulaBase
    {
        public HK_PS_7_Day_Range_Switch_Short() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Variable0 = C;
            var Variable1= REF(MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))), 1);
            FormulaData Variable2= IF(Variable0>Variable1,MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))),MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))));
            Variable2.Name = "D11";
            FormulaData Variable3= IF(Variable0<REF(MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))), 1),MAX(H,MAX(REF(H, 1),MAX(REF(H, 2),MAX(REF(H, 3),MAX(REF(H, 4),MAX(REF(H, 5), REF(H, 6))))))),MIN(L,MIN(REF(L, 1),MIN(REF(L, 2),MIN(REF(L, 3),MIN(REF(L, 4),MIN(REF(L, 5), REF(L, 6))))))));
            Variable3.Name = "D12";
            FormulaData a7 = CROSS(Variable0, Variable2);
            a7.Name = "A7";
            FormulaData b7 = CROSS(Variable3,Variable0);
            b7.Name = "B7";
            FormulaData Long7 = BARSSINCE(a7) < BARSSINCE(b7);
            Long7.Name = "Long7";
            Long7.SetAttrs("ColorGreen");
            // This fires when Long7 falls from 1 to 0, not when Short7 rises. On a bar where the
            // two BARSSINCE counts are equal, it fires even though Short7 stays 0.
            FormulaData Event= CROSS(0.5,Long7);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event },"");
        }
        public override string LongName
        {
            get { return "Event";}
        }
        public override string Description
        {
            get { return "";}
        }
    }
}

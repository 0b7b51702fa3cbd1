/*
 * Counts rising against falling closes over the last N bars, each compared with the previous
 * close. Here a is the test where falls outnumber rises and b the one where rises outnumber falls.
 * So Short holds while a rises-dominant window was seen more recently than a falls-dominant one,
 * and Long the reverse. The output is the two shaded regions plus a marker where Short turns on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_Cycle_Progression_Short : FormulaBase
    {
        public double N;

        public HK_PS_Cycle_Progression_Short()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Period);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var a = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            a.Name = "a";
            var b = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            b.Name = "b";
            var Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Equal BARSSINCE values leave both Long and Short at 0, so a bar can be in neither
            // region.
            var Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var oLong = FILLRGN((Long > 0), 0, Long);
            oLong.SetAttrs("Brush#50008000");
            var oShort = FILLRGN((Short > 0), 0, Short);
            oShort.SetAttrs("Brush#50800000");
            // Short only takes the values 0 and 1, so crossing 0.5 flags the bar where it switches
            // on. That is the first bar with rises outnumbering falls after a was the latest
            // verdict.
            var Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { oLong, oShort, Event }, "");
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

/*
 * Counts rising against falling closes over the last N bars, each compared with the previous
 * close. Here a is the test where falls outnumber rises and b the one where rises outnumber falls.
 * So Long holds while a falls-dominant window was seen more recently than a rises-dominant one,
 * and Short the reverse. The output is the two shaded regions plus a marker where Long turns on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_Cycle_Progression_Long : FormulaBase
    {
        public double N;

        public HK_PS_Cycle_Progression_Long()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Period);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With N = 5 and closes moving down, down, up, flat, down, rises = 1 and falls = 3, so
            // a is true and b false.
            var a = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            a.Name = "a";
            var b = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            b.Name = "b";
            var Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var oLong = FILLRGN((Long > 0), 0, Long);
            oLong.SetAttrs("Brush#50008000");
            var oShort = FILLRGN((Short > 0), 0, Short);
            oShort.SetAttrs("Brush#50800000");
            // Long only takes the values 0 and 1, so crossing 0.5 flags the bar where it switches
            // on. That is the first bar with falls outnumbering rises after b was the latest
            // verdict.
            var Event = CROSS(Long, 0.5);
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

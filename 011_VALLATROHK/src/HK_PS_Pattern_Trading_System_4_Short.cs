/*
 * Uses the same volume breakout states as the plain system, but returns only the two shaded
 * regions and an Event series for the short side.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_Short : FormulaBase
    {
        public override FormulaPackage Run (IDataProvider DP)
        {
            //set the dataprovider
            DataProvider = DP;

            // For a, the close must beat the high of two bars back on volume above 1.75 times its
            // 20-bar average; b mirrors this with the low.
            var a = C > REF(H, 2) & V > 1.75 * MA(V, 20);
            a.Name = "a";
            var b = C < REF(L, 2) & V > 1.75 * MA(V, 20);
            b.Name = "b";
            var Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var R1 = FILLRGN(Long > 0, 0, Long);
            R1.SetAttrs("Brush#50008000");
            var R2 = FILLRGN(Short > 0, 0, Short);
            R2.SetAttrs("Brush#50800000");
            // Short is only 0 or 1, so the 0.5 threshold lies between its states, and Event marks
            // bars where the short state switches.
            var Event = CROSS(Short, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {R1, R2, Event}, "");
        }

        public override string LongName {
            get {
                return "Event";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}

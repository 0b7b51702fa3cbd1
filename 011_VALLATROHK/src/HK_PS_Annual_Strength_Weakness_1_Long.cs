/*
 * Marks a long state when the sum of four consecutive 63-bar close-to-close returns was more
 * recently positive than negative. It shades the long and short states as filled regions and emits
 * an Event series that fires on the bar the long state switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_Long : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_1_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // Each term is the 63-bar return of the close shifted back 0, 63, 126 and 189 bars, so
            // together the four terms span the last 252 bars.
            var var1 = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            var1.Name = "var1";
            var a = var1 > 0; a.Name = "a";
            var b = var1 < 0; b.Name = "b";
            var Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var FILL1 = FILLRGN(Long > 0, Long * 0, Long);
            FILL1.SetAttrs("Brush#50008000");
            var FILL2 = FILLRGN(Short > 0, Short * 0, Short);
            FILL2.SetAttrs("Brush#50800000");
            
            var Event = CROSS(Long , 0.5);
            Event.Name = "Event";
            
            return new FormulaPackage(new FormulaData[] { FILL1, FILL2,Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}

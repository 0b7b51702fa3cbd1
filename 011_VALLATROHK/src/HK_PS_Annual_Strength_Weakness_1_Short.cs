/*
 * Computes the same four-window return sum and long/short states as the long variant, but its
 * Event series fires on the bar the short state switches on. Both states are still drawn as filled
 * regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_Short : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_1_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
           
            var var1 = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            var1.Name = "var1";
            var a = var1 > 0; a.Name = "a";
            var b = var1 < 0; b.Name = "b";
            // BARSSINCE counts bars back to the last true value. If var1 was positive 2 bars ago
            // and negative 5 bars ago, 2 < 5, so Long is 1.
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
            
            // Short is 0 or 1, so crossing 0.5 fires once when it turns on.
            var Event = CROSS(Short , 0.5);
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

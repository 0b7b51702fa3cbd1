/*
 * Applies the 105-bar average filter to the long state and emits an Event on the bar the filtered
 * long state turns on, with both filtered states still shaded.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_105CC_Long : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_1_w_105CC_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

           
            // TD is nonzero only after five straight closes on one side of the 105-bar average, so
            // a single close back across it resets TD to 0 and ends Long.
            var TD=IF((SUM((C<MA(C,105)),5))>4,-1,IF((SUM((C>MA(C,105)),5))>4,1,0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            
            
            var var1 = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            var1.Name = "var1";
            var a = var1 > 0; a.Name = "a";
            var b = var1 < 0; b.Name = "b";
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD>0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD<0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var FILL1 = FILLRGN(Long > 0, Long * 0, Long);
            FILL1.SetAttrs("Brush#50008000");
            var FILL2 = FILLRGN(Short > 0, Short * 0, Short);
            FILL2.SetAttrs("Brush#50800000");
            
            // Because Long also needs TD > 0, this fires on whichever of the two conditions
            // completes last.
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

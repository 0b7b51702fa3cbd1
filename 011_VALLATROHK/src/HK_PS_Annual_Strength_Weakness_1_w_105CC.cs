/*
 * Combines the four-window return direction with a trend filter on the 105-bar moving average, so
 * Long and Short hold only while both agree. It returns the two state lines with their fills
 * instead of an event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_105CC : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_1_w_105CC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            
            // SUM over 5 bars of a 0/1 test exceeds 4 only when all 5 closes sit below (TD = -1)
            // or above (TD = 1) the 105-bar average. A mixed run, such as 4 above and 1 below,
            // gives 0.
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
            
            
            
            return new FormulaPackage(new FormulaData[] {Long,Short, FILL1, FILL2,}, "");
           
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

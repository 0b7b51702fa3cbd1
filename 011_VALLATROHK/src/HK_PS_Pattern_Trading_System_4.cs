/*
 * Tracks which of two volume-confirmed breakouts happened last and shades the chart for each
 * state. It also returns the Long and Short lines themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4 : FormulaBase
    {
        public override FormulaPackage Run (IDataProvider DP)
        {
            //set the dataprovider
            DataProvider = DP;

            // For a, the close must be above the high of two bars earlier on volume over 1.75
            // times its 20-bar average; an average of 1000 needs more than 1750. b is the downside
            // mirror, using the low.
            var a = C > REF(H, 2) & V > 1.75 * MA(V, 20);
            a.Name = "a";
            var b = C < REF(L, 2) & V > 1.75 * MA(V, 20);
            b.Name = "b";
            // Long is 1 while the latest a is more recent than the latest b.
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
            return new FormulaPackage(new FormulaData[] {Long, Short, R1, R2}, "");
        }

        public override string LongName {
            get {
                return "System";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}

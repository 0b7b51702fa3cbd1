/*
 * Emits an entry event on the first bar of each long stretch, using the same bull/bear power
 * recency rule, while still drawing both the long and short bands. Long is 1 when the last bar
 * with H+L above twice the 13-bar EMA of close is more recent than the last bar with H+L below it.
 * Short is the mirror case.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_1_Long : FormulaBase
    {
        
        public double N;

        public HK_PS_Bull_Power_Bear_Power_1_Long()
        {
            
            AddParam("N", "14", "3", "100", "", FormulaParamType.IntegerType);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
//a:= (H-Ema(C,13)>0-(L-Ema(C,13)));
          FormulaData a = (H-EMA(C,13)>0-(L-EMA(C,13)));  a.Name="a";
//b:= (L-Ema(C,13)<0-(H-Ema(C,13)));
          FormulaData b = (L-EMA(C,13)<0-(H-EMA(C,13)));  b.Name="b";
//Long:= BarsSince(a)<BarsSince(b), COLORGREEN;
          FormulaData Long = (BARSSINCE(a)<BARSSINCE(b));  Long.Name="Long";  Long.SetAttrs("ColorGreen");
//Short:= BarsSince(a)>BarsSince(b), COLORRED;
          FormulaData Short = (BARSSINCE(a)>BARSSINCE(b));  Short.Name="Short";  Short.SetAttrs("ColorRed");
//FILLRGN(Long>0,0,Long), Brush("#50008000");
          FormulaData HK_PS_Bull_Power_Bear_Power_10 = FILLRGN(Long>0,0,Long);  HK_PS_Bull_Power_Bear_Power_10.SetAttrs("Brush#50008000");
//FILLRGN(Short>0,0,Short), Brush("#50800000");
          FormulaData HK_PS_Bull_Power_Bear_Power_11 = FILLRGN(Short>0,0,Short);  HK_PS_Bull_Power_Bear_Power_11.SetAttrs("Brush#50800000");
//Event:= CROSS(Long,0.5);
          FormulaData Event = CROSS(Long,0.5);  Event.Name="Event";
          // Only the two bands and Event are returned, not the raw states. CROSS(Long,0.5) is true
          // only where the 0/1 Long series rises from 0 to 1. So Long values 0,1,1,1 give an event
          // on the second bar alone, and a new event needs Long to drop back to 0 first.
          return new FormulaPackage(new FormulaData[] {HK_PS_Bull_Power_Bear_Power_10,HK_PS_Bull_Power_Bear_Power_11,Event},"");
            
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}

/*
 * Combines the bull/bear power recency rule with a 105-bar trend filter, marks long or short bars,
 * and plots each as a filled band. TD is -1 when all of the last five closes sit below the 105-bar
 * moving average of close, 1 when all five sit above it, and 0 otherwise. A five-bar sum of true
 * comparisons exceeds 4 only when every bar counts, and a close equal to the average counts toward
 * neither sum.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_1_w_105CC : FormulaBase
    {
        
        public double N;

        public HK_PS_Bull_Power_Bear_Power_1_w_105CC()
        {
            
            AddParam("N", "14", "3", "100", "", FormulaParamType.IntegerType);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
//TD:= If(Sum(C<Ma(C,105),5)>4, -1,If(Sum(C>Ma(C,105),5)>4, 1,0));
          FormulaData TD = IF(SUM(C<MA(C,105),5)>4, -1,IF(SUM(C>MA(C,105),5)>4, 1,0));  TD.Name="TD";  TD.SetAttrs("colorstick");
//a:= (H-Ema(C,13)>0-(L-Ema(C,13)));
          FormulaData a = (H-EMA(C,13)>0-(L-EMA(C,13)));  a.Name="a";
//b:= (L-Ema(C,13)<0-(H-Ema(C,13)));
          FormulaData b = (L-EMA(C,13)<0-(H-EMA(C,13)));  b.Name="b";
//Long:= BarsSince(a)<BarsSince(b) AND TD>0, COLORGREEN;
          FormulaData Long = (BARSSINCE(a)<BARSSINCE(b) & TD>0);  Long.Name="Long";  Long.SetAttrs("ColorGreen");
//Short:= BarsSince(a)>BarsSince(b) AND TD<0, COLORRED;
          FormulaData Short = (BARSSINCE(a)>BARSSINCE(b) & TD<0);  Short.Name="Short";  Short.SetAttrs("ColorRed");
//FILLRGN(Long>0,0,Long), Brush("#50008000");
          FormulaData HK_PS_Bull_Power_Bear_Power_1_w_105CC2 = FILLRGN(Long>0,0,Long);  HK_PS_Bull_Power_Bear_Power_1_w_105CC2.SetAttrs("Brush#50008000");
//FILLRGN(Short>0,0,Short), Brush("#50800000");
          FormulaData HK_PS_Bull_Power_Bear_Power_1_w_105CC3 = FILLRGN(Short>0,0,Short);  HK_PS_Bull_Power_Bear_Power_1_w_105CC3.SetAttrs("Brush#50800000");
          // Long also needs TD>0, and Short needs TD<0. With closes above the average on just 4 of
          // the last 5 bars, the sums are 4 and at most 1, so TD is 0 and both states stay 0
          // whatever a and b say.
          return new FormulaPackage(new FormulaData[] {Long,Short,HK_PS_Bull_Power_Bear_Power_1_w_105CC2,HK_PS_Bull_Power_Bear_Power_1_w_105CC3},"");
            
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}

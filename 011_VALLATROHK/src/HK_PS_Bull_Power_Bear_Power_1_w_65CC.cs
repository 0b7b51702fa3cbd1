/*
 * Combines a five-bar trend filter on the 65-bar average of the close with the bull-plus-bear
 * power recency test, returning the Long and Short conditions and their shaded regions.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_PS_Bull_Power_Bear_Power_1_w_65CC : FormulaBase
{ 
    public double N;
    public HK_PS_Bull_Power_Bear_Power_1_w_65CC()
    {
        AddParam("N", "14", "3", "100", "", FormulaParamType.Integer);  
    }
    public override FormulaPackage Run(IDataProvider DP)
    {
         DataProvider = DP;
         // TD is -1 when all of the last five closes are below MA(C,65), since the count must
         // exceed 4, and 1 when all five are above, else 0; e.g. four closes above and one below
         // gives 0.
         FormulaData TD = IF(SUM((C < MA(C,65)), 5) > 4, -1, IF(SUM((C > MA(C,65)), 5) > 4, 1, 0));
         TD.Name = "TD";
         TD.SetAttrs("colorstick");
         FormulaData a = H - EMA(C,13) > 0 - (L - EMA(C,13));
         a.Name = "a";
         FormulaData b = L - EMA(C,13) < 0 - (H - EMA(C,13));
         b.Name = "b";
         // Same a/b recency test as the rank variants, with TD in place of the rank score.
         FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
         Long.Name = "Long";
         Long.SetAttrs("ColorGreen");
         FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
         Short.Name = "Short";
         Short.SetAttrs("ColorRed");
         FormulaData FILL = FILLRGN(Long > 0, 0 , Long);
         FILL.SetAttrs("Brush#50008000");
         FormulaData FILL2 = FILLRGN(Short > 0, 0 , Short);
         FILL2.SetAttrs("Brush#50800000");
return new FormulaPackage(new FormulaData [] {Long,Short,FILL,FILL2});
  }
  
     public override string LongName    {  get { return "System"; }     }        
     public override string Description {  get { return ""; }  }
  }
}

/*
 * Plots the product of two weighted close series against its exponential average over AN bars,
 * shading which line is higher and whether both sit above or below 1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Spread_Bear_T_Bull:FormulaBase {
    public double AN;
    public double WEIGHT1;
    public double WEIGHT2;
    public string SYM1="";
    public string SYM2="";
    public HK_Spread_Bear_T_Bull():base() {
        AddParam("AN","5","2","100");
        AddParam("Sym1","TQQQ","","","",FormulaParamType.Symbol);
        AddParam("Sym2","SQQQ","","","",FormulaParamType.Symbol);
        AddParam("Weight1","1","0","100");
        AddParam("Weight2","1","0","100");
    }
    public override string LongName {
     get { return "Osc"; }
    }
    public override string Description { get {
        return "";
      } }

    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData Bull=FML(SYM1,"C")*WEIGHT1;
      Bull.Name="Bull";
      FormulaData Bear=FML(SYM2,"C")*WEIGHT2;
      Bear.Name="Bear";
      // A multiplies the weighted closes, so closes 20 and 50 with weights of 1 give 1000; a
      // weight of 0 makes A zero on every bar.
      FormulaData A=Bear*Bull;
      A.Name="A";
      A.SetAttrs("Width2,ColorBlue");
      FormulaData AA=EMA(A,AN);
      AA.Name="AA";
      AA.SetAttrs("Width2,ColorRed");
      // The reference level here is 1.0, so Z, RGN3 and RGN4 compare against 1 rather than 0; RGN3
      // shades only while both A and AA exceed 1.
      FormulaData Z=1.0;
      Z.Name="Z";
      Z.SetAttrs("ColorBlack");
      FormulaData MX1=MAX(A,AA);
      MX1.Name="MX1";
      FormulaData MN1=MIN(A,AA);
      MN1.Name="MN1";
      FormulaData RGN1=FILLRGN(A>AA,A,AA);
      RGN1.SetAttrs("Brush#650000FF");
      FormulaData RGN2=FILLRGN(A<AA,A,AA);
      RGN2.SetAttrs("Brush#65FF0000");
      FormulaData RGN3=FILLRGN(MN1>1,MN1,1.0);
      RGN3.SetAttrs("Brush#3000BFFF");
      FormulaData RGN4=FILLRGN(MX1<1,MX1,1.0);
      RGN4.SetAttrs("Brush#30FFB6C1");
      return new FormulaPackage(new FormulaData[] {
        A,
        AA,
        Z,
        
        RGN1,
        RGN2,
        RGN3,
        RGN4
        
        
      },"");

    }

}

}

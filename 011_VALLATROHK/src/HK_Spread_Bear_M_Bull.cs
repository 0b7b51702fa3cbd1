/*
 * Plots the weighted difference between two symbols' closes against its exponential average,
 * shading which line is higher and whether both sit above or below zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Spread_Bear_M_Bull:FormulaBase {
    public double AN;
    public double WEIGHT1;
    public double WEIGHT2;
    public string SYM1="";
    public string SYM2="";
    public HK_Spread_Bear_M_Bull():base() {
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
      // A is the second series minus the first: closes 20 and 50 with weights of 1 give A = -30,
      // and a weight of 0 drops that symbol from the spread.
      FormulaData A=Bear-Bull;
      A.Name="A";
      A.SetAttrs("Width2,ColorBlue");
      FormulaData AA=EMA(A,AN);
      AA.Name="AA";
      AA.SetAttrs("Width2,ColorRed");
      FormulaData Z=0.0;
      Z.Name="Z";
      Z.SetAttrs("ColorBlack");
      // MX1 and MN1 are the higher and lower of A and AA at each bar. They are not plotted. RGN3
      // uses them to shade from the lower line to zero while both lines are positive, and RGN4 to
      // shade from the higher line to zero while both are negative.
      FormulaData MX1=MAX(A,AA);
      MX1.Name="MX1";
      FormulaData MN1=MIN(A,AA);
      MN1.Name="MN1";
      FormulaData RGN1=FILLRGN(A>AA,A,AA);
      RGN1.SetAttrs("Brush#650000FF");
      FormulaData RGN2=FILLRGN(A<AA,A,AA);
      RGN2.SetAttrs("Brush#65FF0000");
      FormulaData RGN3=FILLRGN(MN1>0,MN1,0.0);
      RGN3.SetAttrs("Brush#3000BFFF");
      FormulaData RGN4=FILLRGN(MX1<0,MX1,0.0);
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

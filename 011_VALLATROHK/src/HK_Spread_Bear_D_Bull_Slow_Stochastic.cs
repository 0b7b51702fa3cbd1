/*
 * Builds a slow stochastic oscillator from the ratio of two weighted close series and returns it
 * for charting. Run divides the second symbol's weighted closes by the first's, places that ratio
 * within its LB-bar range, smooths the result twice, and adds 80 and 20 reference lines with
 * shaded bands.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Spread_Bear_D_Bull_Slow_Stochastic:FormulaBase {
    public double LB;
    public double N1;
    public double N2;
    public double WEIGHT1;
    public double WEIGHT2;
    public string SYM1="";
    public string SYM2="";
    public HK_Spread_Bear_D_Bull_Slow_Stochastic():base() {
        AddParam("LB","10","0","200");
        AddParam("N1","3","0","100");
        AddParam("N2","3","0","100");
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
      FormulaData A=Bear/Bull; 
      A.Name="A";
      A.SetAttrs("Width2,ColorBlue");
      // K places A within its LB-bar low-high range on a 0 to 100 scale: with A at 1.5, lowest 1.0
      // and highest 2.0, K is 0.5 / 1.0 * 100 = 50.
      FormulaData K=(A-LLV(A,LB))/(HHV(A,LB)-LLV(A,LB))*100.0;
      K.Name="K";
      K.SetAttrs("Width2,ColorBlue");
      // D averages K over N1 bars, so K values 40, 50, 60 give D = 50; DS averages D again over N2
      // bars and lags it.
      FormulaData D=MA(K,N1);
      D.Name="D";
      D.SetAttrs("Width2,ColorBlue");

      FormulaData DS=MA(D,N2);
      DS.Name="DS";
      DS.SetAttrs("Width2,ColorRed");
      FormulaData LINE80=80.0;
      LINE80.Name="L80";
      LINE80.SetAttrs("Width2,ColorBlack");
      FormulaData LINE20=20.0;
      LINE20.Name="L20";
      LINE20.SetAttrs("Width2,ColorBlack");
      // These fills shade between D and DS by which is higher, then shade D's moves above 80 and
      // below 20.
      FormulaData RGN1=FILLRGN(D>DS,D,DS);
      RGN1.SetAttrs("Brush#3000FFFF");
      FormulaData RGN2=FILLRGN(D<DS,D,DS);
      RGN2.SetAttrs("Brush#30FF4500");
      FormulaData RGN3=FILLRGN(D>80,D,80.0);
      RGN3.SetAttrs("Brush#70FF0000");
      FormulaData RGN4=FILLRGN(D<20,D,20.0);
      RGN4.SetAttrs("Brush#7000FF00");
      return new FormulaPackage(new FormulaData[]{D,DS,LINE80,LINE20,RGN1,RGN2,RGN3,RGN4},"");

    }

}

}

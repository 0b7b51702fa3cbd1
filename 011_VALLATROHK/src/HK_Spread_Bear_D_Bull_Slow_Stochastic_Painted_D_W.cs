/*
 * Draws two slow stochastic oscillators of the same weighted second-to-first close ratio in one
 * pane, a short one over LB bars and a longer one over WLB bars. Both are smoothed with the same
 * N1 and N2. Shaded fills mark where each fast line sits above or below its signal line, and where
 * both of its lines sit beyond 80 or 20.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Spread_Bear_D_Bull_Slow_Stochastic_Painted_D_W:FormulaBase {
    public double LB;
    public double N1;
    public double N2;
    public double WEIGHT1;
    public double WEIGHT2;
    public double WLB;
    public string SYM1="";
    public string SYM2="";
    public HK_Spread_Bear_D_Bull_Slow_Stochastic_Painted_D_W():base() {
        AddParam("LB","10","0","200");
        AddParam("N1","3","0","100");
        AddParam("N2","3","0","100");
        AddParam("Sym1","TQQQ","","","",FormulaParamType.Symbol);
        AddParam("Sym2","SQQQ","","","",FormulaParamType.Symbol);
        AddParam("Weight1","1","0","100");
        AddParam("Weight2","1","0","100");
        AddParam("WLB","50","0","1000");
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
      FormulaData K=(A-LLV(A,LB))/(HHV(A,LB)-LLV(A,LB))*100.0;
      K.Name="K";
      K.SetAttrs("Width2,ColorBlue");
      FormulaData D=MA(K,N1);
      D.Name="D";
      D.SetAttrs("Width2,ColorBlue");

      FormulaData DS=MA(D,N2);
      DS.Name="DS";
      DS.SetAttrs("Width2,ColorRed");
      // WK repeats K's range calculation over WLB bars (default 50) instead of LB, so it moves
      // more slowly; WD and WDS reuse N1 and N2.
      FormulaData WK=(A-LLV(A,WLB))/(HHV(A,WLB)-LLV(A,WLB))*100.0;
      WK.Name="WK";
      WK.SetAttrs("Width2,ColorBlue");
      FormulaData WD=MA(WK,N1);
      WD.Name="WD";
      WD.SetAttrs("Width2,ColorBlue");

      FormulaData WDS=MA(WD,N2);
      WDS.Name="WDS";
      WDS.SetAttrs("Width2,ColorRed");
      FormulaData EightyLine=80.0;
      EightyLine.Name="EightyLine";
      EightyLine.SetAttrs("Width2,ColorRed");
      FormulaData FiftyLine=50.0;
      FiftyLine.Name="FiftyLine";
      FiftyLine.SetAttrs("ColorBlack");
      FormulaData twentyLine=20.0;
      twentyLine.Name="twentyLine";
      twentyLine.SetAttrs("Width2,ColorGreen");

      // Horizontal lines at 20, 50 and 80 are set here in addition to the constant series
      // EightyLine, FiftyLine and twentyLine that are returned.
      SETHLINE(new double[]{20.0,50.0,80.0});
      FormulaData RGN1=FILLRGN(D>DS,D,DS);
      RGN1.SetAttrs("Brush#300000FF");
      FormulaData RGN2=FILLRGN(D<DS,D,DS);
      RGN2.SetAttrs("Brush#30FF0000");
      // Because of MIN(D,DS), the overbought band appears only while both D and DS exceed 80, and
      // it fills from the lower of the two down to 80; with D = 90 and DS = 85 it spans 85 to 80.
      FormulaData RGN3=FILLRGN(MIN(D,DS)>80,MIN(D,DS),80.0);
      RGN3.SetAttrs("Brush#50FFA500");
      // The oversold band mirrors this: it needs both lines under 20 and fills from the higher one
      // up to 20.
      FormulaData RGN4=FILLRGN(MAX(D,DS)<20,MAX(D,DS),20.0);
      RGN4.SetAttrs("Brush#7000FF00");
      // RGN5 to RGN8 repeat the same four fills for WD and WDS.
      FormulaData RGN5=FILLRGN(WD>WDS,WD,WDS);
      RGN5.SetAttrs("Brush#800000FF");
      FormulaData RGN6=FILLRGN(WD<WDS,WD,WDS);
      RGN6.SetAttrs("Brush#80FF0000");
      FormulaData RGN7=FILLRGN(MIN(WD,WDS)>80,MIN(WD,WDS),80.0);
      RGN7.SetAttrs("Brush#50FFA500");
      FormulaData RGN8=FILLRGN(MAX(WD,WDS)<20,MAX(WD,WDS),20.0);
      RGN8.SetAttrs("Brush#7000FF00");
      return new FormulaPackage(new FormulaData[]{D,
      DS,
      WD,
      WDS,
      EightyLine,
      FiftyLine,
      twentyLine,
        RGN1,
      RGN2,
      RGN3,
      RGN4,
        RGN5,
      RGN6,
      RGN7,
      RGN8},"");

    }

}

}

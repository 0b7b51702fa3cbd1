/*
 * Computes the stochastic RSI system with a six-phase trend state built from the 50- and 200-bar
 * close averages in place of the five-bar 65-average test. The phase gives TD, which gates the 0/1
 * Long and Short states. Those states are drawn as fill regions and returned with them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_PS_Stoch_RSI_2_w_TADP : FormulaBase
  {
    public double N;
    public double N2;

    public HK_PS_Stoch_RSI_2_w_TADP()
    {
      AddParam("N", "10", "2", "100", "", FormulaParamType.INT);
      AddParam("N2", "10", "2", "100", "", FormulaParamType.INT);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData ML1;
      FormulaData ML2;
      FormulaData RecP;
      FormulaData WarnP;
      FormulaData AcumP;
      FormulaData DispP;
      FormulaData BullP;
      FormulaData BearP;
      FormulaData TD;
      FormulaData a;
      FormulaData b;
      FormulaData Long;
      FormulaData Short;
      FormulaData RGN1;
      FormulaData RGN2;

      ML1 = MA(CLOSE, 50);
      ML1.Name = "ML1";
      ML2 = MA(CLOSE, 200);
      ML2.Name = "ML2";
      // Each phase tests the order of ML1, ML2 and CLOSE. Under strict inequalities the six tests
      // exclude each other and cover every possible ordering.
      RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
      RecP.Name = "RecP";
      RecP.SetAttrs("ColorLightGreen");
      WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), -1, 0);
      WarnP.Name = "WarnP";
      WarnP.SetAttrs("ColorOrange");
      AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), 2, 0);
      AcumP.Name = "AcumP";
      AcumP.SetAttrs("ColorGreen");
      DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), -2, 0);
      DispP.Name = "DispP";
      DispP.SetAttrs("ColorRed");
      BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), 3, 0);
      BullP.Name = "BullP";
      BullP.SetAttrs("ColorDarkGreen");
      BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), -3, 0);
      BearP.Name = "BearP";
      BearP.SetAttrs("ColorDarkRed");
      // At most one phase term is nonzero, so TD ranges over -3..3. Rec, Acum and Bull are
      // positive and allow Long, while Warn, Disp and Bear are negative and allow Short. TD is 0
      // when any two of the three values are equal.
      TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
      TD.Name = "TD";
      FormulaData D = FML(DP, "RSI(N)[RSI]");
      D.Name = "D";
      // a is the smoothed stochastic of RSI falling below 20, and b is it rising above 80.
      a = CROSS(20, SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100);
      a.Name = "a";
      b = CROSS(SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100, 80);
      b.Name = "b";
      // Parsed as (b more recent than a) AND (TD > 0). For example, CLOSE above both averages with
      // ML1 above ML2 gives TD 3, so Long holds.
      Long = (BARSSINCE(a) > BARSSINCE(b)) & TD > 0;
      Long.Name = "Long";
      Long.SetAttrs("ColorGreen");
      Short = (BARSSINCE(a) < BARSSINCE(b)) & TD < 0;
      Short.Name = "Short";
      Short.SetAttrs("ColorRed");
      RGN1 = FILLRGN((Long > 0), 0, Long);
      RGN1.SetAttrs("Brush#50008000");
      RGN2 = FILLRGN((Short > 0), 0, Short);
      RGN2.SetAttrs("Brush#50800000");

      return new FormulaPackage(new FormulaData[] {
        Long,
        Short,
        RGN1,
        RGN2
      }, "");
    }
    public override string LongName
    {
      get
      {
        return "System";
      }
    }

    public override string Description
    {
      get
      {
        return "";
      }
    }


  }
}

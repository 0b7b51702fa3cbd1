/*
 * Runs the 50/200-average phase filter and stochastic RSI system, but returns only the two fill
 * regions and an Event series. Event marks entries into the Long state. ML1 and ML2 must be
 * computed before the phase terms, which compare CLOSE against both averages.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_PS_Stoch_RSI_2_w_TADP_Long : FormulaBase
  {
    public double N;
    public double N2;

    public HK_PS_Stoch_RSI_2_w_TADP_Long()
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
      FormulaData Event;

      ML1 = MA(CLOSE, 50);
      ML1.Name = "ML1";
      ML2 = MA(CLOSE, 200);
      ML2.Name = "ML2";
      // If ML1 is below ML2 and CLOSE lies between them, RecP is 1 and every other phase term is
      // 0.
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
      // The sum acts as a selector, because the phase conditions exclude each other. TD is 0 when
      // CLOSE equals an average or ML1 equals ML2.
      TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
      TD.Name = "TD";
      FormulaData D = FML(DP, "RSI(N)[RSI]");
      D.Name = "D";
      a = CROSS(20, SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100);
      a.Name = "a";
      b = CROSS(SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100, 80);
      b.Name = "b";
      // Long needs the last rise above 80 to be more recent than the last fall below 20, and TD
      // positive.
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
      // Long takes only the values 0 and 1, so this fires on the first bar of each Long run. Long
      // values 1,1,0,1 give Event 0,0,0,1.
      Event = CROSS(Long, 0.5);
      Event.Name = "Event";

      return new FormulaPackage(new FormulaData[] {
        RGN1,
        RGN2,
        Event
      }, "");
    }
    public override string LongName
    {
      get
      {
        return "Event";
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

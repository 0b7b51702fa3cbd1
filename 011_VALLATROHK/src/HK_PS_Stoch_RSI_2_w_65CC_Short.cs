/*
 * Runs the same 65-average trend filter and stochastic RSI states, but outputs only the two fill
 * regions and an Event series. Event marks each bar where the Short state switches on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_PS_Stoch_RSI_2_w_65CC_Short : FormulaBase
  {
    public double N;
    public double N2;

    public HK_PS_Stoch_RSI_2_w_65CC_Short()
    {
      AddParam("N", "10", "2", "100", "", FormulaParamType.INT);
      AddParam("N2", "10", "2", "100", "", FormulaParamType.INT);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData TD;
      FormulaData a;
      FormulaData b;
      FormulaData Long;
      FormulaData Short;
      FormulaData RGN1;
      FormulaData RGN2;
      FormulaData Event;
      // TD is -1 only when all five recent closes are below MA(C,65), and 1 only when all five are
      // above.
      TD = IF((SUM((C < MA(C, 65)), 5) > 4), -1, IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0));
      TD.Name = "TD";
      TD.SetAttrs("colorstick");
      FormulaData D = FML(DP, "RSI(N)[RSI]");
      D.Name = "D";
      a = CROSS(20, SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100);
      a.Name = "a";
      b = CROSS(SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100, 80);
      b.Name = "b";
      Long = (BARSSINCE(a) > BARSSINCE(b)) & TD > 0;
      Long.Name = "Long";
      Long.SetAttrs("ColorGreen");
      // Relational operators bind tighter than &. Short holds while the last a is more recent than
      // the last b and TD is below 0.
      Short = (BARSSINCE(a) < BARSSINCE(b)) & TD < 0;
      Short.Name = "Short";
      Short.SetAttrs("ColorRed");
      RGN1 = FILLRGN((Long > 0), 0, Long);
      RGN1.SetAttrs("Brush#50008000");
      RGN2 = FILLRGN((Short > 0), 0, Short);
      RGN2.SetAttrs("Brush#50800000");
      // Short is 0 or 1, so this fires only on a 0-to-1 step. Short values 1,0,1 give Event 0,0,1.
      Event = CROSS(Short, 0.5);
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

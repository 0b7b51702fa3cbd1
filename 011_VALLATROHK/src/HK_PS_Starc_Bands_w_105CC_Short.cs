/*
 * Produces a short entry event by joining a trend filter on the 105-bar close average with
 * whichever band crossing of the 20-bar EMA happened last. Run returns the shaded long and short
 * regions plus the event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_PS_Starc_Bands_w_105CC_Short : FormulaBase
    {
    public HK_PS_Starc_Bands_w_105CC_Short()
    {
    }
    public override FormulaPackage Run(IDataProvider DP)
    {
      this.DataProvider = DP;

      // Five 0/1 tests sum above 4 only when all five are true. So TD is -1 after five closes
      // below the average, 1 after five closes above it, and 0 otherwise.
      FormulaData output2 = IF((SUM((C < MA(C, 105)), 5) > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1, 0));
      output2.Name = "TD";
      output2.SetAttrs("colorstick");
      FormulaData output34 = CROSS(MA(C, 6) - ATR(15) * 2, EMA(C, 20));
      output34.Name = "a";
      FormulaData output35 = CROSS(EMA(C, 20), MA(C, 6) + ATR(15) * 2);
      output35.Name = "b";
      FormulaData output36 = BARSSINCE(output34) < BARSSINCE(output35) & output2 > 0;
      output36.Name = "Long";
      output36.SetAttrs("ColorGreen");
      // Short holds while the upper-band crossing is more recent than the lower-band one and TD is
      // negative.
      FormulaData output37 = BARSSINCE(output34) > BARSSINCE(output35) & output2 < 0;
      output37.Name = "Short";
      output37.SetAttrs("ColorRed");
      FormulaData output38 = FILLRGN(output36 > 0, 0, output36);
      output38.SetAttrs("Brush#50008000");
      FormulaData output39 = FILLRGN(output37 > 0, 0, output37);
      output39.SetAttrs("Brush#50800000");
      // Event marks the bar where the 0/1 Short series rises through 0.5, which is its first true
      // bar.
      FormulaData output40 = CROSS(output37, 0.5);
      output40.Name = "Event";

      return new FormulaPackage(new FormulaData[]{
          output38,
          output39,
          output40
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

//FML HK 3 Chaikin Money Flow XBZ V1.0.2
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// Chaikin Money Flow XBZ导出事件
  /// </summary>
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_3_Chaikin_Money_Flow_XBZ : FormulaBase
  {
    /// <summary>
    /// N1, N2 and N3 are the three averaging lengths. The constructor registers them with values 3,
    /// 5 and 8 and an upper bound of 100.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public HK_3_Chaikin_Money_Flow_XBZ()
    {
      base.AddParam("N1","3","3","100","",FormulaParamType.Normal);
      base.AddParam("N2","5","5","100","",FormulaParamType.Normal);
      base.AddParam("N3","8","8","100","",FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData D;
      FormulaData AD;
      FormulaData MV1;
      FormulaData CMF1;
      FormulaData MV2;
      FormulaData CMF2;
      FormulaData MV3;
      FormulaData CMF3;
      FormulaData Con1;
      FormulaData Con2;
      FormulaData Con3;
      FormulaData Total;
      FormulaData Event;

      // D is the bar's range. AD weights volume by where the close sits in that range. For H=10,
      // L=8, C=9.5 this gives (1.5-0.5)/2 = 0.5 of VOL. A flat bar, where D is 0, gives 0 instead
      // of dividing by zero.
      D = HIGH - LOW; D.Name = "D";
      AD = IF(D == 0, 0,  ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
      MV1 = MA(VOL, N1); MV1.Name = "MV1";
      // Both averages span the same N1 bars, so the ratio equals summed AD over summed volume and
      // stays between -1 and 1. Zero average volume yields 0.
      CMF1 = IF(MV1 == 0, 0,  MA(AD, N1) / MV1); CMF1.Name = "CMF1";
      MV2 = MA(VOL, N2); MV2.Name = "MV2";
      CMF2 = IF(MV2 == 0, 0,  MA(AD, N2) / MV2); CMF2.Name = "CMF2";
      MV3 = MA(VOL, N3); MV3.Name = "MV3";
      CMF3 = IF(MV3 == 0, 0,  MA(AD, N3) / MV3); CMF3.Name = "CMF3";
      // Each window votes +1 only when its CMF is strictly positive; zero counts as -1. Total is
      // therefore always -3, -1, 1 or 3, and never 0.
      Con1 = IF((CMF1 > 0), 1, -1); Con1.Name = "Con1";
      Con2 = IF((CMF2 > 0), 1, -1); Con2.Name = "Con2";
      Con3 = IF((CMF3 > 0), 1, -1); Con3.Name = "Con3";
      Total = Con1 + Con2 + Con3; Total.Name = "Total";
      Total.SetAttrs("colorstick");
      // Because Total is never 0, the event fires on a bar where Total drops from a positive value
      // to a negative one, for example from 1 to -1.
      Event = CROSS(0, Total); Event.Name = "Event";
      return new FormulaPackage(new FormulaData[] { Event },"");
    }
    public override string LongName
    {
      get { return "Event"; }
    }
    public override string Description
    {
      get { return ""; }
    }
  }
}

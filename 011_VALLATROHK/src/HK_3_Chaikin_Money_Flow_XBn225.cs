//FML HK 3 Chaikin Money Flow XBn225 V1.0.2
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// Chaikin Money Flow XBn225导出事件
  /// </summary>
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_3_Chaikin_Money_Flow_XBn225 : FormulaBase
  {
    /// <summary>
    /// N1, N2 and N3 are the three averaging lengths. The constructor registers them with values 3,
    /// 5 and 8 and an upper bound of 100.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public HK_3_Chaikin_Money_Flow_XBn225()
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

      // AD scales volume by the close's place in the bar's range, for example H=10, L=8, C=9.5
      // gives 0.5 of VOL. A zero range gives 0 rather than dividing by zero.
      D = HIGH - LOW; D.Name = "D";
      AD = IF(D == 0, 0,  ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
      MV1 = MA(VOL, N1); MV1.Name = "MV1";
      // With matching windows, each CMF equals summed AD over summed volume, so it lies within -1
      // to 1. It is 0 when average volume is 0.
      CMF1 = IF(MV1 == 0, 0,  MA(AD, N1) / MV1); CMF1.Name = "CMF1";
      MV2 = MA(VOL, N2); MV2.Name = "MV2";
      CMF2 = IF(MV2 == 0, 0,  MA(AD, N2) / MV2); CMF2.Name = "CMF2";
      MV3 = MA(VOL, N3); MV3.Name = "MV3";
      CMF3 = IF(MV3 == 0, 0,  MA(AD, N3) / MV3); CMF3.Name = "CMF3";
      // A CMF of exactly 0 votes -1, so Total can only be -3, -1, 1 or 3.
      Con1 = IF((CMF1 > 0), 1, -1); Con1.Name = "Con1";
      Con2 = IF((CMF2 > 0), 1, -1); Con2.Name = "Con2";
      Con3 = IF((CMF3 > 0), 1, -1); Con3.Name = "Con3";
      Total = Con1 + Con2 + Con3; Total.Name = "Total";
      Total.SetAttrs("colorstick");
      // Of the possible Total values, only -3 is below -2.25. The event therefore marks the bar
      // where all three CMFs turn non-positive after at least one was positive, for example Total
      // moving from -1 to -3.
      Event = CROSS(-2.25, Total); Event.Name = "Event";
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

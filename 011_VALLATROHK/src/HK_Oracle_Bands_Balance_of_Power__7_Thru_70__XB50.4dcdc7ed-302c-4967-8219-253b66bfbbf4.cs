/*
 * Uses the same BOP, the same ten-EMA flag count and the same 0-to-100 Total as the classes beside
 * it. Here Event marks Total crossing below the fixed level 50, and it is styled red rather than
 * green. TotalA is computed and styled, but Event does not use it.
 */
namespace VALLATRO.HK
{
  using static JalveVel.Edge.Scripting.FormulaBase;
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;


  [UserCategory("HK")]
  public class HK_Oracle_Bands_Balance_of_Power_7_Thru_70_XB50 : FormulaBase
  {
    public HK_Oracle_Bands_Balance_of_Power_7_Thru_70_XB50() { }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      var THL = IF(H - L == 0, 0.00001, H - L); THL.Name = "THL";
      // When THL equals H - L, BuRBoO and BeRBoO add up to exactly 1. The same holds for BuRBoC
      // and BeRBoC on the next lines.
      var BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
      var BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
      var BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
      var BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
      // On each bar at most one of BuRBoOC and BeRBoOC is nonzero. When C equals O, both are zero.
      var BuRBoOC = IF(C > O, (C - O) / THL, 0); BuRBoOC.Name = "BuRBoOC";
      var BeRBoOC = IF(C > O, 0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
      var BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3; BOP.Name = "BOP";
      var A5 = IF(EMA(BOP, 7) >= 0, 1, 0); A5.Name = "A5";
      var A10 = IF(EMA(BOP, 14) >= 0, 1, 0); A10.Name = "A10";
      var A15 = IF(EMA(BOP, 21) >= 0, 1, 0); A15.Name = "A15";
      var A20 = IF(EMA(BOP, 28) >= 0, 1, 0); A20.Name = "A20";
      var A25 = IF(EMA(BOP, 35) >= 0, 1, 0); A25.Name = "A25";
      var A30 = IF(EMA(BOP, 42) >= 0, 1, 0); A30.Name = "A30";
      var A35 = IF(EMA(BOP, 49) >= 0, 1, 0); A35.Name = "A35";
      var A40 = IF(EMA(BOP, 56) >= 0, 1, 0); A40.Name = "A40";
      var A45 = IF(EMA(BOP, 63) >= 0, 1, 0); A45.Name = "A45";
      var A50 = IF(EMA(BOP, 70) >= 0, 1, 0); A50.Name = "A50";
      // With four of the ten EMAs at or above zero, Total is 40, which is below the level 50 used
      // next.
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      var Event = CROSSBELOW(Total, 50); Event.Name = "Event";
      Event.SetAttrs("Width2,ColorRed");
      return new FormulaPackage(new[] { Event }, "");
    }

    public override string LongName => @"Event";
    public override string Description => @"";
  }
}

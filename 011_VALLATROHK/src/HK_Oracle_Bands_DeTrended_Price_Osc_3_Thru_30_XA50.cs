/*
 * Scores closing prices from 0 to 100 by how many of ten detrended differences are not negative,
 * and returns an Event series that compares that score with 50. Each difference is C minus an MA
 * of CLOSE taken some bars back, and Total counts the non-negative differences in tens.
 */
#nullable disable
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_DeTrended_Price_Osc_3_Thru_30_XA50 : FormulaBase
  {
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      // Each MA(CLOSE, n) is shifted back floor(n/2) + 1 bars: n = 3 gives 2, n = 18 gives 10 and
      // n = 30 gives 16.
      var DPO5 = C - REF(MA(CLOSE, 3), 2); DPO5.Name = "DPO5";
      var DPO10 = C - REF(MA(CLOSE, 6), 4); DPO10.Name = "DPO10";
      var DPO15 = C - REF(MA(CLOSE, 9), 5); DPO15.Name = "DPO15";
      var DPO20 = C - REF(MA(CLOSE, 12), 7); DPO20.Name = "DPO20";
      var DPO25 = C - REF(MA(CLOSE, 15), 8); DPO25.Name = "DPO25";
      var DPO30 = C - REF(MA(CLOSE, 18), 10); DPO30.Name = "DPO30";
      var DPO35 = C - REF(MA(CLOSE, 21), 11); DPO35.Name = "DPO35";
      var DPO40 = C - REF(MA(CLOSE, 24), 13); DPO40.Name = "DPO40";
      var DPO45 = C - REF(MA(CLOSE, 27), 14); DPO45.Name = "DPO45";
      var DPO50 = C - REF(MA(CLOSE, 30), 16); DPO50.Name = "DPO50";
      // A difference of exactly zero counts as set, because the test is >= 0.
      var A5 = IF(DPO5 >= 0, 1, 0); A5.Name = "A5";
      var A10 = IF(DPO10 >= 0, 1, 0); A10.Name = "A10";
      var A15 = IF(DPO15 >= 0, 1, 0); A15.Name = "A15";
      var A20 = IF(DPO20 >= 0, 1, 0); A20.Name = "A20";
      var A25 = IF(DPO25 >= 0, 1, 0); A25.Name = "A25";
      var A30 = IF(DPO30 >= 0, 1, 0); A30.Name = "A30";
      var A35 = IF(DPO35 >= 0, 1, 0); A35.Name = "A35";
      var A40 = IF(DPO40 >= 0, 1, 0); A40.Name = "A40";
      var A45 = IF(DPO45 >= 0, 1, 0); A45.Name = "A45";
      var A50 = IF(DPO50 >= 0, 1, 0); A50.Name = "A50";
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      // Since Total moves in steps of 10, the level 50 is where exactly five of the ten flags are
      // set.
      var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
      return new FormulaPackage(new FormulaData[] { Event }, String.Empty);
    }

    public override string LongName => "Event";
    public override string Description => "";
  }
}

/*
 * Scores closing prices on a 0-to-100 scale and returns one Event series that compares the score
 * with its own 3-bar MA. Ten flags each test a weighted trio of C - WMA gaps over periods stepping
 * by 8 from 8 to 96, and Total counts the set flags in tens. The comparison line therefore moves
 * with recent Total values instead of staying at one level.
 */
#nullable disable
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_DeTrended_Osc_Wilders_8_Thru_80_XBS : FormulaBase
  {
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      var FP_width = (FormulaData)11; FP_width.Name = "width";
      var FP_lowest = (FormulaData)0; FP_lowest.Name = "lowest";
      var FP_highest = (FormulaData)110; FP_highest.Name = "highest";
      // With a width of 11 over 0 to 110, BandWidth is 10, and band1 to band11 fall from 100 to 0
      // in tens, matching Total's eleven possible values.
      var BandWidth = (FP_highest - FP_lowest) / FP_width; BandWidth.Name = "BandWidth";
      var band1 = FP_highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
      var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
      var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
      var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
      var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
      var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
      var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
      var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
      var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
      var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
      var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
      // A5 is 1 when C - WMA(C, 8), plus twice the 16-bar gap, plus three times the 24-bar gap, is
      // not negative. The division by 6 cannot flip that sign. Gaps of -3, 1 and 1 sum to 2, so A5
      // = 1.
      var A5 = IF(((C - WMA(C, 8) + 2 * (C - WMA(C, 16)) + 3 * (C - WMA(C, 24))) / 6) >= 0, 1, 0); A5.Name = "A5";
      var A10 = IF(((C - WMA(C, 16) + 2 * (C - WMA(C, 24)) + 3 * (C - WMA(C, 32))) / 6) >= 0, 1, 0); A10.Name = "A10";
      var A15 = IF(((C - WMA(C, 24) + 2 * (C - WMA(C, 32)) + 3 * (C - WMA(C, 40))) / 6) >= 0, 1, 0); A15.Name = "A15";
      var A20 = IF(((C - WMA(C, 32) + 2 * (C - WMA(C, 40)) + 3 * (C - WMA(C, 48))) / 6) >= 0, 1, 0); A20.Name = "A20";
      var A25 = IF(((C - WMA(C, 40) + 2 * (C - WMA(C, 48)) + 3 * (C - WMA(C, 56))) / 6) >= 0, 1, 0); A25.Name = "A25";
      var A30 = IF(((C - WMA(C, 48) + 2 * (C - WMA(C, 56)) + 3 * (C - WMA(C, 64))) / 6) >= 0, 1, 0); A30.Name = "A30";
      var A35 = IF(((C - WMA(C, 56) + 2 * (C - WMA(C, 64)) + 3 * (C - WMA(C, 72))) / 6) >= 0, 1, 0); A35.Name = "A35";
      var A40 = IF(((C - WMA(C, 64) + 2 * (C - WMA(C, 72)) + 3 * (C - WMA(C, 80))) / 6) >= 0, 1, 0); A40.Name = "A40";
      var A45 = IF(((C - WMA(C, 72) + 2 * (C - WMA(C, 80)) + 3 * (C - WMA(C, 88))) / 6) >= 0, 1, 0); A45.Name = "A45";
      var A50 = IF(((C - WMA(C, 80) + 2 * (C - WMA(C, 88)) + 3 * (C - WMA(C, 96))) / 6) >= 0, 1, 0); A50.Name = "A50";
      // Total is 10 times the number of set flags: 0 when all ten flags are 0 and 100 when all are
      // 1.
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      // TotalA is the MA of Total over 3 bars, and it serves as Event's reference line instead of
      // a fixed level.
      var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");
      return new FormulaPackage(new FormulaData[] { Event }, String.Empty);
    }

    public override string LongName => "Event";
    public override string Description => "";
  }
}

/*
 * Counts how many of ten smoothed trend tests on the close are positive and signals when that
 * count turns up. Each flag tests whether a 3-bar EMA of the close's percent distance from its EMA
 * is non-negative. The EMA periods are multiples of 11, from 11 to 110. Ten times the flag sum
 * gives Total, from 0 to 100. TotalA smooths it over 3 bars, and Event marks bars where Total
 * crosses above TotalA. The band levels from 100 down to 0 are computed alongside, and Event is
 * the single series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Pct_Abstand_11_thru_110_LANDANIX : FormulaBase
  {
    public HK_Oracle_Bands_Pct_Abstand_11_thru_110_LANDANIX() { }

    /// <summary>
    /// All values are series expressions built in one pass; only Event is packaged, matching
    /// LongName.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      this.DataProvider = DP;
      FormulaData width = (FormulaData) 11.0;
      width.Name = "width";
      FormulaData lowest = (FormulaData) 0.0;
      lowest.Name = "lowest";
      FormulaData highest = (FormulaData) 110.0;
      highest.Name = "highest";
      // (110 - 0) / 11 gives a band step of 10.
      FormulaData b1 = (highest - lowest) / width;
      b1.Name = "BandWidth";
      // Starts one step below highest at 100; each band subtracts another 10, so band11 reaches 0.
      FormulaData band1 = highest - b1;
      band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");
      FormulaData band2 = band1 - b1;
      band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");
      FormulaData band3 = band2 - b1;
      band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");
      FormulaData band4 = band3 - b1;
      band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");
      FormulaData band5 = band4 - b1;
      band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");
      FormulaData band6 = band5 - b1;
      band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");
      FormulaData band7 = band6 - b1;
      band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");
      FormulaData band8 = band7 - b1;
      band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");
      FormulaData band9 = band8 - b1;
      band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");
      FormulaData band10 = band9 - b1;
      band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");
      FormulaData band11 = band10 - b1;
      band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");
      // A5 is 1 when the 3-bar EMA of (C - EMA11) * 100 / C is zero or more, else 0. For example,
      // a close of 99 under an EMA of 100 gives about -1.01, which sets A5 to 0 if that level
      // holds in the smoothing.
      FormulaData A5 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 11.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A5.Name = "A5";
      // Same rule with a 22-bar EMA. Each following flag adds 11 to the period, up to 110 for A50.
      FormulaData A10 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 22.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A10.Name = "A10";
      FormulaData A15 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 33.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A15.Name = "A15";
      FormulaData A20 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 44.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A20.Name = "A20";
      FormulaData A25 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 55.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A25.Name = "A25";
      FormulaData A30 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 66.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A30.Name = "A30";
      FormulaData A35 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 77.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A35.Name = "A35";
      FormulaData A40 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 88.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A40.Name = "A40";
      FormulaData A45 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 99.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A45.Name = "A45";
      FormulaData A50 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 110.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A50.Name = "A50";
      // The flags are 0 or 1, so the sum times 10 steps in tens; four positive flags give 40.
      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData) 10.0;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // Plain 3-bar moving average of Total, used as the reference line for the crossing.
      FormulaData TotalA = FormulaBase.MA(Total, 3.0);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // Signals upward breadth turns, such as Total rising from 30 to 60 while TotalA still trails
      // near 40.
      FormulaData Event = FormulaBase.CROSSABOVE(Total, TotalA);
      Event.Name = "Event";
      Event.SetAttrs("Width2,ColorGreen");
      return new FormulaPackage(new FormulaData[1]
      {
        Event
      }, "");
    }

    /// <summary>
    /// Same as the name of the single output series.
    /// </summary>
    public override string LongName => "Event";

    public override string Description => "";
  }
}

/*
 * Builds a breadth count of how many of ten smoothed trend tests are positive on closing prices,
 * and returns a signal series for when that count weakens. Each flag checks whether the 3-bar EMA
 * of the close's percent distance from its own EMA is at or above zero. The EMA periods run from
 * 10 to 100 in steps of 10. The flags are summed and scaled to Total on a 0–100 scale, Total is
 * smoothed by a 3-bar moving average, and Event marks bars where Total crosses below that average.
 * Eleven fixed band levels are also built from highest, lowest and width, but only Event goes into
 * the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Pct_Abstand_10_thru_100_XBS : FormulaBase
  {
    public HK_Oracle_Bands_Pct_Abstand_10_thru_100_XBS() { }

    /// <summary>
    /// Every series is an expression over whole bars, built in a single pass. The package holds
    /// Event alone, which is why LongName also reads "Event".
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
      // BandWidth = (110 - 0) / 11 = 10, so each band below sits 10 under the one before it.
      FormulaData b1 = (highest - lowest) / width;
      b1.Name = "BandWidth";
      // band1 = 110 - 10 = 100; the chain ends at band11 = 100 - 10 * 10 = 0.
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
      // Percent distance is (C - EMA10) * 100 / C; for example, a close of 102 against an EMA of
      // 100 gives about 1.96. When the 3-bar EMA of that distance is at or above zero, A5 is 1,
      // otherwise 0. A smoothed distance of exactly zero still counts as 1.
      FormulaData A5 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 10.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A5.Name = "A5";
      // Same test as A5, but against the 20-bar EMA. Later flags raise the period by 10 each time,
      // up to 100 for A50.
      FormulaData A10 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 20.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A10.Name = "A10";
      FormulaData A15 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 30.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A15.Name = "A15";
      FormulaData A20 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 40.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A20.Name = "A20";
      FormulaData A25 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 50.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A25.Name = "A25";
      FormulaData A30 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 60.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A30.Name = "A30";
      FormulaData A35 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 70.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A35.Name = "A35";
      FormulaData A40 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 80.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A40.Name = "A40";
      FormulaData A45 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 90.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A45.Name = "A45";
      FormulaData A50 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 100.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A50.Name = "A50";
      // Each flag is 0 or 1, so Total is a multiple of 10 between 0 and 100; seven flags set gives
      // 70.
      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData) 10.0;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // A 3-bar moving average of Total, which is the line Event compares Total against.
      FormulaData TotalA = FormulaBase.MA(Total, 3.0);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // Marks the bar where Total drops under its own average, e.g. Total falling from 80 to 50
      // while TotalA is still near 70.
      FormulaData Event = FormulaBase.CROSSBELOW(Total, TotalA);
      Event.Name = "Event";
      Event.SetAttrs("Width2,ColorRed");
      return new FormulaPackage(new FormulaData[1]
      {
        Event
      }, "");
    }

    /// <summary>
    /// Matches the name of the only returned series.
    /// </summary>
    public override string LongName => "Event";

    public override string Description => "";
  }
}

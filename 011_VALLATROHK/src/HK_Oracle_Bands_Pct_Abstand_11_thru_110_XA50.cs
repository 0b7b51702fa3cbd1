/*
 * Scores close-price trend breadth from ten smoothed tests and signals when the score rises past
 * the midpoint. Each test checks whether the 3-bar EMA of the close's percent gap to its EMA is at
 * least zero. The EMA periods are 11, 22 and so on up to 110. Ten times the number of passing
 * tests is Total, which runs from 0 to 100. Event marks bars where Total crosses above the fixed
 * level 50. TotalA and eleven band levels are also computed, and only Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Pct_Abstand_11_thru_110_XA50 : FormulaBase
  {
    public HK_Oracle_Bands_Pct_Abstand_11_thru_110_XA50() { }

    /// <summary>
    /// Builds all series as whole-bar expressions in one pass and packages just Event, so LongName
    /// matches it.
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
      // 110 / 11 = 10 is the gap between adjacent bands.
      FormulaData b1 = (highest - lowest) / width;
      b1.Name = "BandWidth";
      // band1 is 100 and each later band is 10 lower, down to band11 at 0.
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
      // Gap = (C - EMA11) * 100 / C, for example (105 - 100) * 100 / 105 ≈ 4.76. A5 becomes 1 when
      // the 3-bar EMA of this gap is at or above zero, and 0 when it is below.
      FormulaData A5 = FormulaBase.IF((FormulaBase.EMA(((C - FormulaBase.EMA(C, 11.0)) * (FormulaData) 100.0 / C), 3.0) >= (FormulaData) 0.0), (FormulaData) 1.0, (FormulaData) 0.0);
      A5.Name = "A5";
      // Repeats the A5 test with a 22-bar EMA. The remaining flags lengthen the period by 11 each,
      // ending at 110.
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
      // With ten 0/1 flags the result is 0, 10, …, 100; six passing tests give 60.
      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData) 10.0;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // 3-bar moving average of Total. Event below tests Total against the constant 50, not
      // against this average.
      FormulaData TotalA = FormulaBase.MA(Total, 3.0);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // Since Total moves in steps of 10, a cross above 50 looks like Total going from 40 or 50 up
      // to 60 or more.
      FormulaData Event = FormulaBase.CROSSABOVE(Total, (FormulaData) 50.0);
      Event.Name = "Event";
      Event.SetAttrs("Width2,ColorGreen");
      return new FormulaPackage(new FormulaData[1]
      {
        Event
      }, "");
    }

    /// <summary>
    /// Same as the name of the single returned series.
    /// </summary>
    public override string LongName => "Event";

    public override string Description => "";
  }
}
